using UnityEngine;
using System.Collections;

public class NewBehaviourScript : MonoBehaviour {

	public GameObject parent;
	Vector3[] vertices;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Converts the mesh's vertices to world space, then go moves parent through them one every 0.5
	/// s, looping back to the first. An empty mesh makes vertices[0] throw.
	/// </summary>
	void followVertices()
	{
		vertices = GetComponent<MeshFilter>().mesh.vertices;
		for (int i = 0; i < vertices.Length; i++)
		{
			print(transform.TransformPoint(vertices[i]));
			vertices[i] = transform.TransformPoint(vertices[i]);
		}

		print(GetComponent<MeshFilter>().mesh.vertexCount);

		StartCoroutine(go());
	}

	IEnumerator go()
	{
		int num = 0;
		while (true)
		{
			LeanTween.moveLocal(parent, vertices[num], 0.5f);
			num += 1;
			yield return new WaitForSeconds(0.5f);

			if (num >= vertices.Length)
			{
				num = 0;
			}
		}
	}
}
