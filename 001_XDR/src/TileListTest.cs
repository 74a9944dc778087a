using UnityEngine;

/// <summary>
/// Test scene that fills a scroll list with three copies of one item prefab.
/// </summary>
public class TileListTest : MonoBehaviour
{
	public UIScrollListEx m_list = null;
	public GameObject m_listItem = null;
	
	// Use this for initialization
	void Start ()
	{
		// Called for its side effect of creating the FPS viewer, so frame rate shows while
		// scrolling.
		FPSViewer.GetInstance();
		
		// Each call adds one more item, so the list ends with three.
		m_list.CreateItem(m_listItem);
		m_list.CreateItem(m_listItem);
		m_list.CreateItem(m_listItem);
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	void OnList()
	{
		
	}
}
