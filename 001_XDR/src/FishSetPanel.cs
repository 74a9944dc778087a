/*
 * Shows either a collection button or an animated completion button for the current aquarium,
 * based on AquariumManager's collection check. The check reruns each time the panel is shown. The
 * completion button starts hidden with an endlessly looping animation.
 */
using UnityEngine;
using System;

public class FishSetPanel : MonoBehaviour
{
	public UIButtonScaleEx buttonFishSet;
	public UIButtonScaleEx buttonFishSetComplete;

	DateTime lastUpdateFishSet = DateTime.MinValue;

	void Start()
	{
		if(buttonFishSetComplete != null && buttonFishSetComplete.GetCurAnim() != null)
		{
			// 전시수조인기도 모션 loop 재생
			buttonFishSetComplete.GetCurAnim().loopCycles = -1;
			buttonFishSetComplete.playAnimOnStart = true;
			buttonFishSetComplete.Hide(true);
		}
	}

	public bool IsShow
	{
		get { return gameObject.active; }
	}

	public void Show(bool show)
	{
		gameObject.SetActiveRecursively(show);

		// 수조가 활성화될 때마다 수집 완료 여부 체크.
		if(show)
			UpdateFishSet();
	}

	public void OnButtonSet()
	{
		SoundManager.GetInstance().Play("fish_button", false, false, false);
		AquariumScene.Instance.ShowPopupFishSet(true);
	}

	public void UpdateFishSet()
	{
		// Leaves both buttons unchanged when the panel is inactive, no aquarium scene exists, or
		// the aquarium sequence is 0.
		if(!gameObject.active)
			return;

		if(!AquariumScene.IsExist())
			return;

		if(AquariumScene.Instance.currentAquariumSeq == 0)
			return;

		if(AquariumManager.GetInstance().CheckAquariumSetCollectionCompleted(AquariumScene.Instance.currentAquariumSeq))
		{
			if(!buttonFishSet.IsHidden())
				buttonFishSet.Hide(true);

			// In both branches DoAnim(0) restarts the animation, and loopCycles is set again on
			// whatever animation is current after that call.
			if(buttonFishSetComplete.IsHidden())
			{
				buttonFishSetComplete.Hide(false);

				// 무한 재생.
				buttonFishSetComplete.DoAnim(0);
				if (buttonFishSetComplete.GetCurAnim() != null)
				{
					buttonFishSetComplete.GetCurAnim().loopCycles = -1;
				}
			}
			else
			{
				// 무한 재생.
				buttonFishSetComplete.DoAnim(0);
				if (buttonFishSetComplete.GetCurAnim() != null)
				{
					buttonFishSetComplete.GetCurAnim().loopCycles = -1;
				}
			}
		}
		else
		{
			if(buttonFishSet.IsHidden())
				buttonFishSet.Hide(false);

			if(!buttonFishSetComplete.IsHidden())
				buttonFishSetComplete.Hide(true);
		}

		// Recorded only when a check actually ran.
		lastUpdateFishSet = DateTime.Now;
	}
}
