/*
 * Acts as a transit scene: on Awake it immediately loads the level stored in
 * SceneUtility.nextLevel. It also holds static counts of loaded objects by type. FindObjects fills
 * the cur fields from Resources.FindObjectsOfTypeAll, and RecordHistory copies them into the prev
 * fields. Calling RecordHistory before the next FindObjects therefore keeps two snapshots to
 * compare.
 */
using UnityEngine;

public class TempScene : MonoBehaviourEx
{
/// <summary>
/// These are static, so the counts outlive any single instance of this class.
/// </summary>
static public int prevAll;
static public int prevTextures;
static public int prevAudioClips;
static public int prevAnimationClips;
static public int prevMeshes;
static public int prevMaterials;
static public int prevGameObjects;
static public int prevComponents;
static public int curAll;
static public int curTextures;
static public int curAudioClips;
static public int curAnimationClips;
static public int curMeshes;
static public int curMaterials;
static public int curGameObjects;
static public int curComponents;
void Awake()
{
	UnityEngine.Application.LoadLevel(SceneUtility.nextLevel);
}

void Start()
{
}

void Update()
{
}

void FindObjects()
{
	// curAll counts every loaded object, so it includes the objects in each of the narrower
	// counts.
	curAll = Resources.FindObjectsOfTypeAll(typeof(Object)).Length;
	curTextures = Resources.FindObjectsOfTypeAll(typeof(Texture)).Length;
	curAudioClips = Resources.FindObjectsOfTypeAll(typeof(AudioClip)).Length;
	curAnimationClips = Resources.FindObjectsOfTypeAll(typeof(AnimationClip)).Length;
	curMeshes = Resources.FindObjectsOfTypeAll(typeof(Mesh)).Length;
	curMaterials = Resources.FindObjectsOfTypeAll(typeof(Material)).Length;
	curGameObjects = Resources.FindObjectsOfTypeAll(typeof(GameObject)).Length;
	curComponents = Resources.FindObjectsOfTypeAll(typeof(Component)).Length;
}

void RecordHistory()
{
	prevAll = curAll;
	prevTextures = curTextures;
	prevAudioClips = curAudioClips;
	prevAnimationClips = curAnimationClips;
	prevMeshes = curMeshes;
	prevMaterials = curMaterials;
	prevGameObjects = curGameObjects;
	prevComponents = curComponents;
}

/// <summary>
/// Builds a newline-separated list of texture names in a local string, skipping null and unnamed
/// entries; the audio and animation variants below work the same way.
/// </summary>
void ListTextures()
{
	string log = "\n";
	foreach(Texture t in Resources.FindObjectsOfTypeAll(typeof(Texture)))
	{
		if (t != null && t.name.Length>0)
			log += t.name + "\n";
	}
}

void ListAudioClips()
{
	string log = "\n";
	foreach(AudioClip t in Resources.FindObjectsOfTypeAll(typeof(AudioClip)))
	{
		if (t != null && t.name.Length>0)
			log += t.name + "\n";
	}
}

void ListAnimationClips()
{
	string log = "\n";
	foreach(AnimationClip t in Resources.FindObjectsOfTypeAll(typeof(AnimationClip)))
	{
		if (t != null && t.name.Length>0)
			log += t.name + "\n";
	}
}

	
}
