/*
 * Textures each child of level2 in turn. The text after the first '_' in the child's name picks
 * the Resources asset Textures/Level4/4_<that>, so child "2_17" loads 4_17. The colour is set to
 * white, and the coroutine waits 0.01 s between children.
 */
using UnityEngine;
using System.Collections;

public class LoadTexture_ : MonoBehaviour {

	public GameObject level2;

	void Start () {
		StartCoroutine(load());
	}

	IEnumerator load()
	{
		int count = 0;
		Texture texture;
		while (count < level2.transform.childCount)
		{
			texture = Resources.Load("Textures/Level4/4_" + level2.transform.GetChild(count).gameObject.name.Split(new char[]{'_'})[1]) as Texture;
			level2.transform.GetChild(count).GetComponent<MeshRenderer>().material.mainTexture = texture;
			level2.transform.GetChild(count).GetComponent<MeshRenderer>().material.color = Color.white;
			yield return new WaitForSeconds(0.01f);
			count += 1;
		}
	}
}
