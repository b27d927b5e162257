/*
 * Builds a four-level tile hierarchy out of flat groups. Each child of levels 2 to 4 gets the
 * shared material, renamed after its object, and then every level-n child is given four
 * level-(n+1) tiles found by name. The groups are filled deepest first, so level 3 still holds all
 * its children when the level 4 tiles are handed out to them. Moving level 3 into level 2 first
 * would empty level 3 and skip that step. A missing name makes FindChild return null, and the next
 * access throws.
 */
using UnityEngine;

public class LevelsController : MonoBehaviour {

	public GameObject level1;
	public GameObject level2;
	public GameObject level3;
	public GameObject level4;
	public Material material;

	void Start () {

		controller();
	}


	void controller()
	{
		int count_1 = 0;
		int count_2 = 0;

		int name_1 = 1;
		int name_2 = 1;

		int count_3 = 33;
		int name_3 = 1;

		int count_4 = 65;
		int name_4 = 1;

		int count_5 = 129;

		int step_1 = 15;
		int step_2 = 31;
		int step_3 = 63;

 		for (int i = 0; i < level2.transform.childCount; i++)
 		{
			// Reading .material after the assignment gives this renderer its own instance, so
			// renaming it leaves the shared material's name unchanged.
			level2.transform.GetChild(i).GetComponent<MeshRenderer>().material = material;
			level2.transform.GetChild(i).GetComponent<MeshRenderer>().material.name = level2.transform.GetChild(i).gameObject.name;
 		}

 		for (int i = 0; i < level3.transform.childCount; i++)
 		{
 			level3.transform.GetChild(i).GetComponent<MeshRenderer>().material = material;
			level3.transform.GetChild(i).GetComponent<MeshRenderer>().material.name = level3.transform.GetChild(i).gameObject.name;
 		}

 		for (int i = 0; i < level4.transform.childCount; i++)
 		{
 			level4.transform.GetChild(i).GetComponent<MeshRenderer>().material = material;
			level4.transform.GetChild(i).GetComponent<MeshRenderer>().material.name = level4.transform.GetChild(i).gameObject.name;
 		}



 		// This is the same pattern as the continent loop below, with bands of 64. For i=0 it moves
 		// 4_1, 4_129, 4_2 and 4_130, and the numbers jump after every 64 parents.
 		for (int i = 0; i < level3.transform.childCount; i++)
 		{
 			GameObject cocoon = level3.transform.GetChild(i).gameObject;

 			cocoon.GetComponent<MeshRenderer>().material = material;
			cocoon.GetComponent<MeshRenderer>().material.name = cocoon.name;

 			level4.transform.FindChild("4_" + name_4).transform.parent = cocoon.transform;
 			level4.transform.FindChild("4_" + count_5).transform.parent = cocoon.transform;
 			name_4 += 1;
 			count_5 += 1;

 			level4.transform.FindChild("4_" + name_4).transform.parent = cocoon.transform;
 			level4.transform.FindChild("4_" + count_5).transform.parent = cocoon.transform;
 			name_4 += 1;
 			count_5 += 1;


 			if (step_3 == i)
 			{
 				step_3 = 64 + step_3;
 				name_4 = count_5;
 				count_5 = 128 + count_5;
 			}
 		}

 		// Bands of 32 here: i=0 gets 3_1, 3_65, 3_2 and 3_66, and the numbers jump after every 32
 		// parents.
 		for (int i = 0; i < level2.transform.childCount; i++)
 		{
 			GameObject earth = level2.transform.GetChild(i).gameObject;

 			earth.GetComponent<MeshRenderer>().material = material;
			earth.GetComponent<MeshRenderer>().material.name = earth.name;

 			level3.transform.FindChild("3_" + name_3).transform.parent = earth.transform;
 			level3.transform.FindChild("3_" + count_4).transform.parent = earth.transform;
 			name_3 += 1;
 			count_4 += 1;

 			level3.transform.FindChild("3_" + name_3).transform.parent = earth.transform;
 			level3.transform.FindChild("3_" + count_4).transform.parent = earth.transform;
 			name_3 += 1;
 			count_4 += 1;

 			if (step_2 == i)
 			{
 				step_2 = 32 + step_2;
 				name_3 = count_4;
 				count_4 = 64 + count_4;
 			}
 		}

 		// Continent i takes 2_name_2, 2_count_3 and the next number of each. Trace: i=0 gets 2_1,
 		// 2_33, 2_2, 2_34. After i=15, name_2 has reached 33 and count_3 65, so name_2 jumps to
 		// 65, count_3 to 97 and step_1 to 31. Then i=16 gets 2_65, 2_97, 2_66, 2_98.
 		for (int i = 0; i < level1.transform.childCount; i++)
 		{
 			GameObject continent= level1.transform.GetChild(i).gameObject;

 			continent.GetComponent<MeshRenderer>().material = material;
			continent.GetComponent<MeshRenderer>().material.name = continent.name;

 			level2.transform.FindChild("2_" + name_2).transform.parent = continent.transform;
 			level2.transform.FindChild("2_" + count_3).transform.parent = continent.transform;
 			name_2 += 1;
 			count_3 += 1;

 			level2.transform.FindChild("2_" + name_2).transform.parent = continent.transform;
 			level2.transform.FindChild("2_" + count_3).transform.parent = continent.transform;
 			name_2 += 1;
 			count_3 += 1;

 			if (step_1 == i)
 			{
 				step_1 = 16 + step_1;
 				name_2 = count_3;
 				count_3 = 32 + count_3;
 			}
 		}
	}
}
