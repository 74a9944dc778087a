/*
 * Maps an integer range onto a UISlider's 0..1 value, with minus and plus buttons stepping by one.
 * Button steps and knob drags that change the integer call the registered delegate; SetValue and
 * SetRange do not. On release or tap, the knob snaps to the position of the current integer.
 */
using UnityEngine;

public class SliderItemCount : MonoBehaviour {
	public UISlider			m_slider = null;
	public UIButtonScaleEx	m_btnMinus = null;
	public UIButtonScaleEx	m_btnPlus = null;

	private int m_minValue = 0;
	private int m_maxValue = 0;
	private int m_curValue = 0;

	public delegate void SliderValueChangeDelegate(int value);
	private SliderValueChangeDelegate m_sliderValueChangeDelegate = null;

	void Awake()
	{
		m_slider.SetValueChangedDelegate(OnKnobChanged);
		m_slider.SetInputDelegate(OnInput);
	}
	
	public void SetRange(int min, int max)
	{
		m_minValue = min;
		m_maxValue = max;

		UpdateKnobPos();
	}

	//! 슬라이더 밸유를 설정
	public void SetValue(int value)
	{
		m_curValue = value;
		UpdateKnobPos();
	}

	//! 슬라이더 밸유가 변경되었을 때 불려질 델리게이트
	public void SetSliderValueChangeDelegate(SliderValueChangeDelegate sliderValueChangeDelegate)
	{
		m_sliderValueChangeDelegate = sliderValueChangeDelegate;
	}


	//! 슬라이더의 knob 위치 갱신
	private void UpdateKnobPos()
	{
		// The value is clamped into range, and a zero-width range puts the knob at 1. For example,
		// range 0..4 with value 3 gives 0.75.
		m_curValue = Mathf.Clamp(m_curValue, m_minValue, m_maxValue);

		float range = (m_maxValue - m_minValue);
		float value = 1.0f;
		if(range != 0.0f)
		{
			value = (m_curValue - m_minValue) / range;
			value = Mathf.Clamp01(value);
		}
		
		m_slider.defaultValue = value;
		m_slider.Value = value;
	}

	public void OnBtnMinus()
	{
		if(m_curValue > m_minValue)
		{
			--m_curValue;
			UpdateKnobPos();

			if(null != m_sliderValueChangeDelegate)
				m_sliderValueChangeDelegate(m_curValue);
		}
	}

	public void OnBtnPlus()
	{
		if(m_curValue < m_maxValue)
		{
			++m_curValue;
			UpdateKnobPos();

			if(null != m_sliderValueChangeDelegate)
				m_sliderValueChangeDelegate(m_curValue);
		}
	}

	//! 슬라이더의 knob 에 변화가 있을 때.
	public void OnKnobChanged(IUIObject obj)
	{
		float range = (m_maxValue - m_minValue);
		int value = m_minValue;
		if(range != 0.0f)
		{
			float unit = 1.0f / range;
			// Half a step is added so that truncation rounds to the nearest integer: with range 4,
			// knob 0.6 gives 0.725 * 4 = 2.9, which becomes 2.
			float flotValue = m_slider.Value + unit * 0.5f;
			value = (int)(flotValue * range) + m_minValue;
			value = Mathf.Clamp(value, m_minValue, m_maxValue);
		}

		if(value != m_curValue)
		{
			m_curValue = value;

			if(m_sliderValueChangeDelegate != null)
				m_sliderValueChangeDelegate(m_curValue);
		}
	}

	public void OnInput(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE
		|| ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE_OFF
		|| ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			UpdateKnobPos();
		}
	}
}
