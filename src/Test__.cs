/*
 * Development checks for localisation text. Test__ writes one quoted key/value line per child into
 * CN.txt in the working directory, pairing the lowercased child name with the matching line of the
 * Resources text TEST/RU. It then prints the line counts of the building name files. rott spins
 * its object, and toCenter aims its object at the object named Center for one second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class Test__ : MonoBehaviour {

	private string[] array;
	private StreamWriter sw;
	public static Dictionary<string, string> listBuildings = new Dictionary<string, string>();

	void Start () 
	{
		Run();
	}

	void Run()
	{
		string tmp = Resources.Load("TEST/RU").ToString();
		// There must be at least one line per child, or array[i] throws. Splitting only on '\n'
		// leaves any '\r' at line ends inside the written values.
		array = tmp.Split(new char[]{'\n'});
		sw = new StreamWriter("CN.txt");
		for (int i = 0; i < transform.childCount; i++)
		{
			sw.WriteLine("'" + transform.GetChild(i).gameObject.name.ToLower() + "': '" + array[i] + "'");
		}
		sw.Close();

		// A count includes an empty last element when the text ends with a newline, so "a\nb\n"
		// splits into 3.
		print("CN " + Resources.Load("TEST/Buildings/CN").ToString().Split(new char[]{'\n'}).Length);
		print("DE " + Resources.Load("TEST/Buildings/DE").ToString().Split(new char[]{'\n'}).Length);
		print("EN " + Resources.Load("TEST/Buildings/EN").ToString().Split(new char[]{'\n'}).Length);
		print("ES " + Resources.Load("TEST/Buildings/ES").ToString().Split(new char[]{'\n'}).Length);
		print("FR " + Resources.Load("TEST/Buildings/FR").ToString().Split(new char[]{'\n'}).Length);
		print("IT " + Resources.Load("TEST/Buildings/IT").ToString().Split(new char[]{'\n'}).Length);
		print("JP " + Resources.Load("TEST/Buildings/JP").ToString().Split(new char[]{'\n'}).Length);
		print("KOR " + Resources.Load("TEST/Buildings/KOR").ToString().Split(new char[]{'\n'}).Length);
		print("PT " + Resources.Load("TEST/Buildings/PT").ToString().Split(new char[]{'\n'}).Length);
		print("RU " + Resources.Load("TEST/Buildings/RU").ToString().Split(new char[]{'\n'}).Length);
	}

}







public class rott : MonoBehaviour {


	void Start ()
	 {

	}
	
	void Update () 
	{
		// Rotate works in local space by default: 10 degrees per second about the object's own Z
		// axis.
		transform.Rotate( new Vector3(0,0,1), Time.deltaTime * 10.0f);
	}
}



public class toCenter : MonoBehaviour {

	GameObject center;

	void Start ()
	{
		center = GameObject.Find("Center");
		StartCoroutine(sleep());
	}
	
	void Update ()
	{
		transform.LookAt(center.transform);
	}


	IEnumerator sleep()
	{
		yield return new WaitForSeconds(1f);
		// Removing only this component leaves the object at the orientation set by its last
		// LookAt.
		Destroy(GetComponent<toCenter>());
	}
}
