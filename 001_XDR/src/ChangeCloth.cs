/*
 * Swaps the character's coat when G is released. A new child object gets a SkinnedMeshRenderer
 * with newCoat's mesh and materials, and each bone is rebound by name to this object's hierarchy.
 * The previous coat is then destroyed.
 */
using UnityEngine;

public class ChangeCloth : MonoBehaviour {

	public GameObject oldCoat;
	public GameObject newCoat;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetKeyUp(KeyCode.G))
		{
			ChangeCoat(newCoat);
		}
	}
	
	void CopySMRenderer(SkinnedMeshRenderer renderer, GameObject target)
	{
		GameObject obj = new GameObject(renderer.name);
		SkinnedMeshRenderer smRenderer = (SkinnedMeshRenderer)obj.AddComponent(typeof(SkinnedMeshRenderer));
		smRenderer.sharedMesh = renderer.sharedMesh;
		smRenderer.sharedMaterials = renderer.sharedMaterials;
		Transform[] bones = new Transform[renderer.bones.Length];
		for (int i = 0; i < renderer.bones.Length; i++)
		{
			Transform bone = null;
			// The first transform whose name matches wins; the search includes this object itself.
			foreach (Transform t in target.GetComponentsInChildren(typeof(Transform)))
			{
				if (t.name == renderer.bones[i].name)
				{
					bone = t.transform;
					break;
				}
			}
			// A missing bone is logged and left null in the array.
			if (bone == null)
			{
				Debug.LogError("Bone not found: " + renderer.bones[i].name);
			}
			bones[i] = bone;
		}
		smRenderer.bones = bones;
		obj.transform.parent = target.transform;
		Destroy(oldCoat);
		// The copy becomes oldCoat, so the next press replaces it.
		oldCoat = (GameObject)obj;
	}
	
	void ChangeCoat(GameObject newCoat2)
	{
		SkinnedMeshRenderer renderer = newCoat2.GetComponent<SkinnedMeshRenderer>();
		CopySMRenderer(renderer, gameObject);
	}
}
