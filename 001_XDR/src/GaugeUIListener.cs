using UnityEngine;

public class GaugeUIListener : AnimationEffectListener
{
	// Use this for initialization
	void Start () 
	{
    }
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
    /// <summary>
    /// Needs a GaugeUI on the same object. The gauge fish is shown once the damage effect finishes.
    /// </summary>
    public override void OnAnimationEvent(string eventName)
    {
		base.OnAnimationEvent (eventName);
		
		if(eventName == "Finished_DamageFish")
		{
			GaugeUI gaugeUI = gameObject.GetComponent<GaugeUI>();
			gaugeUI.ShowGaugeFish(true);
		}
    }
}
