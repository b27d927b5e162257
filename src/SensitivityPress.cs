using UnityEngine;

public class SensitivityPress : MonoBehaviour 
{
	public delegate void Press(bool isPress);
	public static event Press press;

	
	void OnPress (bool isPress) 
	{
		if (isPress)
		{
			if (press != null)
				press(true);
		}
		else if (press != null) 
			press(false);
	}
}
