using UnityEngine;

public class GachaTrigger : MonoBehaviour 
{
	public GachaMachine gachaMachine;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnTriggerEnter(Collider other)
	{ 
        // Every collider that enters calls OnHoleIn, with no filter on what entered.
        gachaMachine.OnHoleIn();
	}
}
