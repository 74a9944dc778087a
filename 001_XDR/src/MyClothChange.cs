/*
 * Swaps the coat on this character when G is released. The new coat's skinned mesh and materials
 * are copied onto a freshly created object, its bones are found by name under this object, and
 * that object replaces oldCoat.
 */
using UnityEngine;

public class MyClothChange : MonoBehaviour 
{
	public GameObject oldCoat;
	public GameObject newCoat;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(UnityEngine.Input.GetKeyUp(KeyCode.G))
		{
			ChangeCoat(newCoat);
		}
	}


	/// <summary>
	/// In-place swap: the old renderer takes the new coat's mesh and material, and the new renderer
	/// is given the old renderer's bones.
	/// </summary>
	void ChangeCloth()
	{
        SkinnedMeshRenderer oldrenderer = oldCoat.GetComponent<SkinnedMeshRenderer>();
        SkinnedMeshRenderer newrenderer = newCoat.GetComponent<SkinnedMeshRenderer>();
		
		oldrenderer.sharedMesh = newrenderer.sharedMesh;
		oldrenderer.sharedMaterial = newrenderer.sharedMaterial;
		
		//copy bones 
		newrenderer.bones = oldrenderer.bones;
	}
	
	void CopySMRenderer(SkinnedMeshRenderer renderer, GameObject target)
	{
		GameObject newCloth = new GameObject(renderer.name);
		SkinnedMeshRenderer smRenderer = (SkinnedMeshRenderer)newCloth.AddComponent(typeof(SkinnedMeshRenderer));
		smRenderer.sharedMesh = renderer.sharedMesh;
		smRenderer.sharedMaterials = renderer.sharedMaterials;
		
		// Bones are matched by name, not by reference, because the source renderer's bones belong
		// to another hierarchy. Each lookup scans all child transforms, including the target
		// itself, and takes the first match. A miss logs an error and leaves a null entry.
		Transform[] bones = new Transform[renderer.bones.Length];
		for (int i = 0; i < renderer.bones.Length; i++) {
			Transform foundBone = null;
            
			foreach (Transform t in target.GetComponentsInChildren(typeof(Transform))) {
				if (t.name == renderer.bones[i].name) {
					foundBone = t;
					break;
				}
			}
			
			if (foundBone == null) {
				Debug.LogError("Bone not found: " + renderer.bones[i].name);
			}
			
			bones[i] = foundBone;
		}
		
		smRenderer.bones = bones;
		
		newCloth.transform.parent = target.transform;
		// The previous coat is destroyed and oldCoat now points at the new object, so the next G
		// press replaces this copy.
		Destroy(oldCoat);
		oldCoat = newCloth;
	}

	
	void ChangeCoat(GameObject newCoat)
	{
		SkinnedMeshRenderer newrenderer = newCoat.GetComponent<SkinnedMeshRenderer>();
        CopySMRenderer(newrenderer, gameObject);
	}
}
