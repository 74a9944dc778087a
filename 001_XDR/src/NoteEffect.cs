/*
 * Spawns the note effect prefab under a parent and destroys it when its animation reports back
 * through OnAnimationEx.
 */
using UnityEngine;

public class NoteEffect : MonoBehaviourEx
{
	public UIAnimationEx m_ani;

	public static void CreateAndPlay( Transform parent , Vector3 local )
	{
		NoteEffect ne = CUtility.Instantiate<NoteEffect>( "Prefab/Effect/NoteEffect" );
		ne.transform.parent = parent;
		ne.transform.localPosition = local;
		ne.m_ani.p_recv = ne;
	}

	public override void OnAnimationEx( GameObject go )
	{
		Destroy( gameObject );
	}
};
