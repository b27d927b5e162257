/// <summary>
/// A country's name label: follows its country the way FollowTarget does.
/// </summary>
public class FollowNameCountry : FollowTarget
{
}
