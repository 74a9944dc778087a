/*
 * Interface whose implementers receive callbacks with a GameObject, optionally with an untyped
 * extra argument.
 */
using UnityEngine;

public interface UIInputEx 
{
    void OnInputEx(GameObject go);
	void OnInputEx(GameObject go, object extra);
	void OnAnimationEx(GameObject go);
}
