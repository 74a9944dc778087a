using UnityEngine;

public class FishingRod : MonoBehaviour 
{
	public GameObject lineMeshObject;	// 낚시 줄 있는 메쉬 오브젝트
	public GameObject linePosition;		// 줄이 연결되는 위치 오브젝트
	public GameObject fishPosition;		// 물고기가 연결되는 위치 오브젝트
	
	void Start () 
	{
		// 낚시줄 찾기
		lineMeshObject = UtilityFunction.GetChildObject(gameObject, "Plane01");
		if (lineMeshObject != null)
		{
			lineMeshObject.transform.localPosition = new Vector3(0, 0, 0);
			// The mesh line is hidden because FishingLineRender draws the line instead.
			lineMeshObject.SetActiveRecursively(false);
		}
		
		// 셋팅 위치 찾기
		linePosition = UtilityFunction.GetChildObject(gameObject, "line_position");
		
		fishPosition = UtilityFunction.GetChildObject(gameObject, "fish_position");
		if (fishPosition == null)
		{
			return;
		}
		// The fish attach point is turned 90 degrees about Y in rod-local space.
		fishPosition.transform.localEulerAngles = new Vector3(0, 90, 0);
	}
	
	void Update () 
	{
	
	}
}
