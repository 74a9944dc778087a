using UnityEngine;

public class StaticAnimation : MonoBehaviour {
    public float speed = 1.0f;
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        Animation anim = gameObject.GetComponent<Animation>();
        if (anim == null) {
            return;
        }
    
        // Runs every frame, so a speed changed at runtime applies to all clips at once.
        foreach(AnimationState state in anim)
        {
            state.speed = speed;
        }
    }
}
