/*
 * Drives a fishing character's body and rod animations. Start replaces the child node named rod
 * with a copy of fishingRodPrefab at the same pose and sets the clip wrap modes. Most action
 * methods start a body clip and play a clip on the rod; the three pumping moves also notify
 * FishManager. Update watches the one-shot clips and, once one finishes, cross-fades back to
 * idle_fishing and returns the rod to idle. When Global.Debugging is set, OnGUI offers buttons for
 * the moves.
 */
using UnityEngine;

public class Character : MonoBehaviour
{
	public GameObject fishingRodPrefab;
	public Animation animationTarget;
	
	private GameObject positionFishingRod;
	private GameObject fishingRod;
	
    private int stamina;
    private int power;
    private int goodLuck;
	
	void Start()
	{
	
		// Each missing piece ends setup early, leaving fishingRod null and the idle clip not
		// started.
		if (fishingRodPrefab == null)
		{
			return;
		}
		if (animationTarget == null)
		{
			return;
		}
		
		// 낚시대가 기구를 나타내는 노드를 구한다.
		positionFishingRod = UtilityFunction.GetChildObject(this.gameObject, "rod");
		if (positionFishingRod == null)
		{
			return;
		}
		
		// 낚시대 노드를 화면에 표시되지 않도록 한다.
		positionFishingRod.active = false;
		
		// 낚시대의 독으로 붙어있는 것의 복사를 만들어 그것을 fishingRod(낚시대)에 대입한다.
		fishingRod = (GameObject)GameObject.Instantiate(fishingRodPrefab);
		
		// positions를 부모에 들어가고 있는 노드(여기서는 Header 노드)를 부모에 등록한다.
		fishingRod.transform.position = positionFishingRod.transform.position;
		fishingRod.transform.parent = positionFishingRod.transform.parent;
		fishingRod.transform.rotation = positionFishingRod.transform.rotation;
		
		// 애니메이션 타겟에 붙어 있는 애니메이션(흔들흔들 애니메이션)을 반복 실행하도록 한다.
		animationTarget.wrapMode = WrapMode.ClampForever;
		animationTarget["idle"].wrapMode = WrapMode.Loop;
		animationTarget["idle_fishing"].wrapMode = WrapMode.Loop;
		animationTarget["hook_center"].wrapMode = WrapMode.ClampForever;
		
		animationTarget.Play("idle");
	}
	
	void Update ()
	{
		// Only the first playing clip in this chain is checked each frame.
		if (animationTarget.IsPlaying("casting"))
		{
			if( animationTarget["casting"].normalizedTime >= 1 )
			{
				animationTarget.CrossFade("idle_fishing");
				rodAnimation( "idle" );
			}
		}
		else if (animationTarget.IsPlaying("hook_center"))
		{
			if(animationTarget["hook_center"].normalizedTime >= 1)
			{
				animationTarget.CrossFade("idle_fishing");
				rodAnimation( "idle" );
			}
		}
		else if (animationTarget.IsPlaying("hook_left"))
		{
			if(animationTarget["hook_left"].normalizedTime >= 1)
			{
				animationTarget.CrossFade("idle_fishing");
				rodAnimation( "idle" );
			}
		}
		else if (animationTarget.IsPlaying("hook_right"))
		{
			if(animationTarget["hook_right"].normalizedTime >= 1)
			{
				animationTarget.CrossFade("idle_fishing");
				rodAnimation( "idle" );
			}
		}
		
		else if (animationTarget.IsPlaying("reeling"))
		{
			if(animationTarget["reeling"].normalizedTime >= 1)
			{
				animationTarget.CrossFade("idle_fishing");
				rodAnimation( "idle" );
			}
		}
	}

	void OnGUI()
	{
		if ( Global.Debugging )
		{
			// The three pumping buttons are chained with else-if, so at most one fires per frame;
			// Reeling is checked separately.
			if ( GUI.Button( new Rect( 160f, 280f, 50f, 50f ), "Left" ) )
			{
				pumping_left();
			}
			else if ( GUI.Button( new Rect( 200f, 220f, 50f, 50f ), "Center" ) )
			{
				pumping_center();
			}
			else if ( GUI.Button( new Rect( 240f, 280f, 50f, 50f ), "Right" ) )
			{
				pumping_right();
			}
			
			if ( GUI.Button( new Rect( 270f, 220f, 60f, 50f ), "Reeling" ) )
			{
				reeling();
			}
		}
	}

    public void idle()
    {
        animationTarget.CrossFade("idle");
    }

    public void casting()
    {
        animationTarget.CrossFade("casting");
		
		Animation	anim = (Animation)fishingRod.GetComponent( "Animation" );
		if( anim != null )
		{
			anim.Play( "casting" );
		}
    }
	
	public void pumping_left()
	{
		// Stop rewinds the clips, so a repeated hook in the same direction restarts from its first
		// frame instead of staying clamped at the end.
		animationTarget.Stop();
		animationTarget.CrossFade("hook_left");
		
		Animation	anim = (Animation)fishingRod.GetComponent( "Animation" );
		if( anim != null )
		{
			anim.Play( "hook" );
		}
		
		// 애니메이션과 연동하도록 FishManager의 애니메이션을 연동한다.
		FishManager.GetInstance().Pump_Left();
	}
	
	public void pumping_center()
	{
		animationTarget.Stop();
		animationTarget.CrossFade("hook_center");
		
		Animation	anim = (Animation)fishingRod.GetComponent( "Animation" );
		if( anim != null )
		{
			anim.Play( "hook" );
		}
		
		// 애니메이션과 연동하도록 FishManager의 애니메이션을 연동한다.
		FishManager.GetInstance().Pump_Center();
	}
	
	public void pumping_right()
	{
		animationTarget.Stop();
		animationTarget.CrossFade("hook_right");
		
		Animation	anim = (Animation)fishingRod.GetComponent( "Animation" );
		if( anim != null )
		{
			anim.Play( "hook" );
		}
		
		// 애니메이션과 연동하도록 FishManager의 애니메이션을 연동한다.
		FishManager.GetInstance().Pump_Right();
	}

	public void reeling()
	{
		animationTarget.Stop();
		
		animationTarget.CrossFade("reeling");
	}
	
	private void rodAnimation( string ani )
	{
		Animation	anim = (Animation)fishingRod.GetComponent( "Animation" );
		if( anim != null )
		{
			anim.Play( ani );
		}
	}
	
	public GameObject GetFishingRod()
	{
		return fishingRod;
	}
}
