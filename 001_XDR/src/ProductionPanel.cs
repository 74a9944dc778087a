/*
 * Shows an aquarium's accumulated production as a live estimate between server updates. SetInfo
 * stores a stacked amount, a produce amount and a delay in seconds, stamped with the current time.
 * EstimateMoney extrapolates linearly from that stamp, and Update refreshes the buttons roughly
 * once a second. When the estimate reaches the aquarium maximum, the collect button is swapped for
 * the max button, which shows the maximum and half a second later switches to "Full!". Collecting
 * only asks the aquarium scene to send a request; the estimate changes only when SetInfo is called
 * again.
 */
using UnityEngine;
using System.Collections;
using System;
using soltalix.protocol.fish;
using System.Collections.Generic;


public class ProductionPanel : MonoBehaviour {

    /// <summary>
    /// Base time of the estimate; MinValue until the first SetInfo.
    /// </summary>
    private DateTime infoTime = DateTime.MinValue;
	private DateTime lastUpdateMoney = DateTime.MinValue;
    /// <summary>
    /// Used to allow at most one collect request per second.
    /// </summary>
    private DateTime lastCollect = DateTime.MinValue;

	public UIButtonScaleEx buttonCollectMax;
	public UIButtonScaleEx buttonCollect;
    public UIButtonScaleEx buttonFacebook;
	[HideInInspector]
    public bool isMax;

    private double stackedValue;
    private int delay;
    private float produceValue;

    private float defaultCharacterSizeOnMax;
    /// <summary>
    /// Character size used while the max button shows the number; the default size is captured in
    /// Awake.
    /// </summary>
    private float highlightedCharacterSizeOnMax = 32;

    // Use this for initialization
    void Awake()
    {
        defaultCharacterSizeOnMax = buttonCollectMax.spriteText.characterSize;
    }

    void Start()
    {
        if (!Global.Debugging && NetFish.instance.IsConnected())
        {
            Reset();
        }

       if (buttonCollectMax != null && buttonCollectMax.GetCurAnim() != null)
        {
            buttonCollectMax.GetCurAnim().loopCycles = 0;
            buttonCollectMax.StopAnim();
        }
    }

    void Update()
    {
        // Refreshes only when more than one second has passed since the last completed refresh.
        if ((DateTime.Now - lastUpdateMoney).TotalSeconds > 1)
        {
            UpdateMoney();
        }
    }

    public bool IsShow
    {
        get { return gameObject.active; }
    }

    public void Show(bool show)
    {
        gameObject.SetActiveRecursively(show);

        if (show)
        {
			UpdateMoney() ;
        }
    }

    private long EstimateMoney()
    {
        TimeSpan dt = DateTime.Now - infoTime;

        // With stacked 100 and produce 5 per 10 s delay, 30 s after SetInfo this gives 100 + 5 *
        // 30 / 10 = 115.
        return (long)(stackedValue + produceValue * dt.TotalSeconds / delay);
    }

    private void UpdateMoney()
    {
        // These early returns skip setting lastUpdateMoney, so Update keeps retrying every frame
        // until a refresh completes.
        if (!gameObject.active)
        {
            return;
        }

        if (!AquariumScene.IsExist())
        {
            return;
        }

        if (AquariumScene.Instance.currentAquariumSeq == 0)
        {
            return;
        }

        long estimatedMoney = 0;
        bool gotMax = false;

        if (!Global.Debugging && NetFish.instance.IsConnected())
        {
            _FISHING_AquariumInfo aqiarium = AquariumScene.Instance.CurrentAquarium;

			if (aqiarium != null)
            {
                estimatedMoney = EstimateMoney();
                gotMax = (estimatedMoney >= aqiarium.llProduceMax);

                // Exactly one of the two buttons is active, depending on whether the estimate has
                // reached llProduceMax.
                buttonCollectMax.gameObject.SetActiveRecursively(gotMax);
                buttonCollectMax.spriteText.SetCharacterSize(highlightedCharacterSizeOnMax);
                buttonCollectMax.spriteText.Text = string.Format("[#f9d034ff]{0:N0}", aqiarium.llProduceMax);
                buttonCollectMax.PlayAnim(0, 0);
                buttonCollectMax.PauseAnim();

                buttonCollect.gameObject.SetActiveRecursively(!gotMax);
                buttonCollect.spriteText.Text = string.Format("[#f9d034ff]{0:N0} [#b2d4e2ff]/ {1:N0}", estimatedMoney, aqiarium.llProduceMax);
            }
        }

        lastUpdateMoney = DateTime.Now;

        // Cancels any pending "Full!" switch. While full, each roughly one-second refresh
        // therefore shows the number for half a second and "Full!" for the rest.
        StopAllCoroutines();

        if (gotMax)
            StartCoroutine(UpdateButtonTextAsTextOnMaxGold());
    }

    IEnumerator UpdateButtonTextAsTextOnMaxGold() 
    {
        yield return new WaitForSeconds(0.5f);
        
        if(buttonCollectMax.gameObject.active)
        {
            buttonCollectMax.spriteText.SetCharacterSize(defaultCharacterSizeOnMax);
            buttonCollectMax.spriteText.Text = "[#07111fff]Full!";
            buttonCollectMax.PlayAnim(0, 1);
            buttonCollectMax.PauseAnim();
        }
    }

    /// <summary>
    /// Restores the number view on the max button and then schedules the switch back to "Full!".
    /// </summary>
    void UpdateButtonTextAsNumberOnMaxGold() 
    {
        if (!buttonCollectMax.gameObject.active)
        {
            return;
        }
        
        buttonCollectMax.spriteText.SetCharacterSize(highlightedCharacterSizeOnMax);
        buttonCollectMax.PlayAnim(0, 0);
        buttonCollectMax.PauseAnim();

        if (!Global.Debugging && NetFish.instance.IsConnected())
        {
            _FISHING_AquariumInfo aqiarium = AquariumScene.Instance.CurrentAquarium;
            
            if (aqiarium != null)
            {
                buttonCollectMax.spriteText.Text = string.Format("[#f9d034ff]{0:N0}", aqiarium.llProduceMax);
            }
        }

        StartCoroutine(UpdateButtonTextAsTextOnMaxGold());
    }

    public void OnButtonCollect()
    {
        long estimatedMoney = EstimateMoney();

        if (!Global.Debugging && NetFish.instance.IsConnected())
        {
            TimeSpan dt = DateTime.Now - lastCollect;

            // A request goes out only for a positive estimate and when more than one second has
            // passed since the last one.
            if (estimatedMoney > 0 && dt.TotalSeconds > 1)
            {
                lastCollect = DateTime.Now;
                AquariumScene.Instance.SendGetAquariumStackPoint();
            }
        }
    }

    public void SetInfo(double _stackedValue, int _delay, float _produceValue)
    {
        infoTime = DateTime.Now;

        this.stackedValue = _stackedValue;
        this.delay = _delay;
        this.produceValue = _produceValue;

        UpdateMoney();
    }

    public void SetInfo(double _stackedValue)
    {
        infoTime = DateTime.Now;

        this.stackedValue = _stackedValue;

        UpdateMoney();
    }

    public void Reset()
    {
        StopAllCoroutines();
        // Delay 1 keeps the divisor in EstimateMoney nonzero while producing nothing.
        SetInfo(0, 1, 0);
    }

    void ResetDebug()
    {
        StopAllCoroutines();
        // Same as Reset, but produces 7 per second.
        SetInfo(0, 1, 7);
    }

    public Vector3 GetCoinEffectPosition()
    {
        return buttonCollect.transform.position;
    }
}
