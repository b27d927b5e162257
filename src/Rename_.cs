/*
 * Numbers scene objects by sweeping a trigger across them. Each component repeatedly tweens its
 * object toward local z = -0.6, then jumps back to z = 0.6 shifted left by delta, and every
 * collider it enters is hidden and renamed with the level prefix and a running count. Smaller
 * deltas give finer sweeps: 0.13, 0.06, 0.03, 0.015 and 0.0075 for levels 1 to 5. RenameLevel3 to
 * 5 and Rename_ start the sweep in Start, while RenameLevel1 and RenameLevel2 have empty Start
 * methods. renameMaterials copies child names onto their materials, and Rename_ can also load
 * level-1 textures by the number in each name.
 */
using UnityEngine;
using System.Collections;

public class RenameLevel1 : MonoBehaviour {

	public float time = 0.5f;
	private float delta = 0.13f;

	int number = 1;

	void Start () 
	{

	}

	IEnumerator go()
	{
		while (true)
		{
			// Waiting as long as the tween runs lets it finish before the jump. With delta 0.13,
			// after three passes x is 0.39 left of where it began.
			LeanTween.moveLocalZ(gameObject, -0.6f, time);
			yield return new WaitForSeconds(time);
			GetComponent<BoxCollider>().enabled = false;
				Vector3 tmp = gameObject.transform.localPosition;
				tmp.x -= delta;
				tmp.z = 0.6f;
				gameObject.transform.localPosition = tmp;
			GetComponent<BoxCollider>().enabled = true;
		}
	}



	void OnTriggerEnter(Collider other)
	{
		// Deactivating the hit object stops it from triggering again, so each object gets exactly
		// one number. Counting starts at 1 per component, so the third object hit becomes 1_3.
		other.gameObject.SetActive(false);
		other.gameObject.name = "1_" + number;
		number += 1;
	}

	void renameMaterials()
	{
		// Throws if no object has this name, or if any child lacks a MeshRenderer.
		GameObject img = GameObject.Find("rename.unity_128");
		for (int i = 0; i < img.transform.childCount; i++)
		{
			GameObject tmp = img.transform.GetChild(i).gameObject;
			tmp.GetComponent<MeshRenderer>().material.name = img.transform.GetChild(i).gameObject.name;
		}
	}	
}




public class RenameLevel2 : MonoBehaviour {

	public float time = 0.5f;
	private float delta = 0.06f;

	int number = 1;

	void Start () 
	{

	}

	IEnumerator go()
	{
		while (true)
		{
			LeanTween.moveLocalZ(gameObject, -0.6f, time);
			yield return new WaitForSeconds(time);
			GetComponent<BoxCollider>().enabled = false;
				Vector3 tmp = gameObject.transform.localPosition;
				tmp.x -= delta;
				tmp.z = 0.6f;
				gameObject.transform.localPosition = tmp;
			GetComponent<BoxCollider>().enabled = true;
		}
	}



	void OnTriggerEnter(Collider other)
	{
		other.gameObject.SetActive(false);
		other.gameObject.name = "2_" + number;
		number += 1;
	}

	void renameMaterials()
	{
		GameObject img = GameObject.Find("rename.unity_512");
		for (int i = 0; i < img.transform.childCount; i++)
		{
			GameObject tmp = img.transform.GetChild(i).gameObject;
			tmp.GetComponent<MeshRenderer>().material.name = img.transform.GetChild(i).gameObject.name;
		}
	}	
}




public class RenameLevel3 : MonoBehaviour {

	public float time = 0.5f;
	private float delta = 0.03f;

	int number = 1;

	void Start () 
	{
		StartCoroutine(go());
	}

	IEnumerator go()
	{
		while (true)
		{
			LeanTween.moveLocalZ(gameObject, -0.6f, time);
			yield return new WaitForSeconds(time);
			GetComponent<BoxCollider>().enabled = false;
				Vector3 tmp = gameObject.transform.localPosition;
				tmp.x -= delta;
				tmp.z = 0.6f;
				gameObject.transform.localPosition = tmp;
			GetComponent<BoxCollider>().enabled = true;
		}
	}



	void OnTriggerEnter(Collider other)
	{
		other.gameObject.SetActive(false);
		other.gameObject.name = "3_" + number;
		number += 1;
	}

	void renameMaterials()
	{
		GameObject img = GameObject.Find("Earth_2048");
		for (int i = 0; i < img.transform.childCount; i++)
		{
			GameObject tmp = img.transform.GetChild(i).gameObject;
			tmp.GetComponent<MeshRenderer>().material.name = img.transform.GetChild(i).gameObject.name;
		}
	}
}




public class RenameLevel4 : MonoBehaviour {

	public float time = 0.5f;
	private float delta = 0.015f;

	int number = 1;

	void Start () 
	{
		StartCoroutine(go());
	}

	IEnumerator go()
	{
		while (true)
		{
			LeanTween.moveLocalZ(gameObject, -0.6f, time);
			yield return new WaitForSeconds(time);
			GetComponent<BoxCollider>().enabled = false;
				Vector3 tmp = gameObject.transform.localPosition;
				tmp.x -= delta;
				tmp.z = 0.6f;
				gameObject.transform.localPosition = tmp;
			GetComponent<BoxCollider>().enabled = true;
		}
	}



	void OnTriggerEnter(Collider other)
	{
		other.gameObject.SetActive(false);
		other.gameObject.name = "4_" + number;
		number += 1;
	}


	void renameMaterials()
	{
		GameObject img = GameObject.Find("Earth_8192");
		for (int i = 0; i < img.transform.childCount; i++)
		{
			GameObject tmp = img.transform.GetChild(i).gameObject;
			tmp.GetComponent<MeshRenderer>().material.name = img.transform.GetChild(i).gameObject.name;
		}
	}
}






public class RenameLevel5 : MonoBehaviour {

	public float time = 0.5f;
	private float delta = 0.0075f;

	int number = 1;

	void Start () 
	{
		StartCoroutine(go());
	}

	IEnumerator go()
	{
		while (true)
		{
			LeanTween.moveLocalZ(gameObject, -0.6f, time);
			// Unlike the other sweeps, this one jumps back with its collider left enabled.
			yield return new WaitForSeconds(time);
				Vector3 tmp = gameObject.transform.localPosition;
				tmp.x -= delta;
				tmp.z = 0.6f;
				gameObject.transform.localPosition = tmp;
		}
	}



	void OnTriggerEnter(Collider other)
	{
		other.gameObject.SetActive(false);
		other.gameObject.name = "5_" + number;
		number += 1;
	}


	void renameMaterials()
	{
		GameObject img = GameObject.Find("Earth_8192");
		for (int i = 0; i < img.transform.childCount; i++)
		{
			GameObject tmp = img.transform.GetChild(i).gameObject;
			tmp.GetComponent<MeshRenderer>().material.name = img.transform.GetChild(i).gameObject.name;
		}
	}
}



public class Rename_ : MonoBehaviour {

	public float time = 0.5f;
	private float delta = 0.06f;

	int number = 1;

	void Start () 
	{
		StartCoroutine(go());
	}

	IEnumerator go()
	{
		while (true)
		{
			LeanTween.moveLocalZ(gameObject, -0.6f, time);
			yield return new WaitForSeconds(time);
			GetComponent<BoxCollider>().enabled = false;
				Vector3 tmp = gameObject.transform.localPosition;
				tmp.x -= delta;
				tmp.z = 0.6f;
				gameObject.transform.localPosition = tmp;
			GetComponent<BoxCollider>().enabled = true;
		}
	}


	void OnTriggerEnter(Collider other)
	{
		other.gameObject.SetActive(false);
		// Uses the same "2_" prefix as RenameLevel2.
		other.gameObject.name = "2_" + number;
		number += 1;
	}


	void renameMaterials()
	{
		GameObject img = GameObject.Find("rename.unity_512");
		for (int i = 0; i < img.transform.childCount; i++)
		{
			GameObject tmp = img.transform.GetChild(i).gameObject;
			tmp.GetComponent<MeshRenderer>().material.name = img.transform.GetChild(i).gameObject.name;
		}
	}

	void loadTexture()
	{
		GameObject img = GameObject.Find("Earth_01");
		Material[] materials = img.GetComponent<MeshRenderer>().materials;

		for (int i = 0; i < materials.Length; i++)
		{
			img.GetComponent<MeshRenderer>().materials[i].color = Color.white;
			img.GetComponent<MeshRenderer>().materials[i].shader = Shader.Find("Mobile/Diffuse");

			// Splitting on '_' and '(' turns an instance name such as "1_12 (Instance)" into "1",
			// "12 " and "Instance)". Convert.ToInt16 accepts the trailing space and yields 12,
			// which loads Textures/Level1/1_12. A non-numeric part throws FormatException, and a
			// value above 32767 throws OverflowException.
			string[] tmp = img.GetComponent<MeshRenderer>().materials[i].name.Split(new char[]{'_', '('});
			int num = System.Convert.ToInt16(tmp[1]);
			Texture texture = Resources.Load("Textures/Level1/1_" + num) as Texture;
			// If the texture is missing, the cast yields null and this line throws. Clamp stops
			// the texture from repeating at its edges.
			texture.wrapMode = TextureWrapMode.Clamp;

			img.GetComponent<MeshRenderer>().materials[i].mainTexture = texture;
		}
	}

	void loadTexture_()
	{
		GameObject img = GameObject.Find("Earth_01");

		for (int i = 0; i < img.transform.childCount; i++)
		{
			print(img.transform.GetChild(i).gameObject.name.Split(new char[]{'_'})[1]);
			// Here the number comes from the child's object name, so "1_7" gives 7.
			int num = System.Convert.ToInt16(img.transform.GetChild(i).gameObject.name.Split(new char[]{'_'})[1]);

			Texture texture = Resources.Load("Textures/Level1/1_" + num) as Texture;
			texture.wrapMode = TextureWrapMode.Clamp;

			img.transform.GetChild(i).GetComponent<MeshRenderer>().material.mainTexture = texture;
			img.transform.GetChild(i).GetComponent<MeshRenderer>().material.color = Color.white;
		}

	}

}
