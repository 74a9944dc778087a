using UnityEngine;

public class PathAnimation : MonoBehaviour
{
    private Animation targetAnimation;

    // Use this for initialization
    private void Start()
    {
        targetAnimation = GetComponent<Animation>();

        targetAnimation.Play();
    }

    // Update is called once per frame
    private void Update()
    {
        // Deactivates the object once its animation ends; it is not destroyed.
        if (targetAnimation.isPlaying == false)
        {
            gameObject.SetActiveRecursively(false);
        }
    }
}
