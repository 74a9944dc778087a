/*
 * Draws the fishing line with a LineRenderer, either as a curve from the rod's line start point to
 * the fishing float, or as a straight two-point segment from the start point to target. Update
 * redraws the line every frame in the chosen mode. SetActive sets the mode, resets the colour to
 * white, rebuilds the curve and then shows or hides the object. The start point is looked up
 * lazily as the "line_position" child of the player's rod model, and the float transform is
 * fetched again from GameManager whenever the control points are rebuilt.
 */
using UnityEngine;

public class FishingLineRender : MonoBehaviour 
{
	public Transform fishingFloat;
	private LineRenderer lineRender;
	
	/// <summary>
	/// Curve control points: index 0 is the line start, 1 is the bend point and 2 is the float;
	/// setControlPoint rewrites all three before each curve is drawn.
	/// </summary>
	private Vector3[] controlPoints = new Vector3[3];
	public GameObject lineStartPoint; // 줄 시작점
	public Transform target; // 줄 도착점
	/// <summary>
	/// Fraction of the way from start to float where the bend point sits; the height below is then
	/// added to its y. Example: start (0,0,0) and float (10,0,0) give (2,0,0), and after the
	/// default -0.9 height (2,-0.9,0), so the line sags.
	/// </summary>
	public float secondControlPointPosition = 0.2f;
	public float secondControlPointHeight = -0.9f;
	/// <summary>
	/// Number of segments in the curve; it draws countLine + 1 vertices.
	/// </summary>
	public int countLine = 10; // 곡선인 경우만 사용. 곡선 세부 라인 갯수
	public bool curve = true;
	
	// Use this for initialization
	void Start() 
	{
		Init();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (lineRender == null) return;
		
		if (curve)
			MakeCurve();
		else
		{
			// Straight mode needs only two vertices; if target is null, the second vertex keeps
			// whatever position it last had.
			lineRender.SetVertexCount(2);
			
			//point
			Transform mylocator = null;
			mylocator = (Transform)lineStartPoint.GetComponent("Transform");
			lineRender.SetPosition(0, mylocator.position);
			if (target != null)
				lineRender.SetPosition(1, target.transform.position);
		}
	}
	
	public void SetAlert(bool alert)
	{
		if (lineRender == null) return;
		
		if (alert)
		{
			// The material's current alpha is copied onto red so that only the hue changes and any
			// transparency is kept.
			Color color = lineRender.renderer.material.color;
			Color colorOrigin = Color.red;
			colorOrigin.a = color.a;
		 	lineRender.renderer.material.SetColor("_Color", colorOrigin);
		}
		else
		{
			Color color = lineRender.renderer.material.color;
			Color colorOrigin = Color.white;
			colorOrigin.a = color.a;
		 	lineRender.renderer.material.SetColor("_Color", colorOrigin);
		}
	}
	
	/// <summary>
	/// line 오브젝트 보여줌/가림 처리
	/// </summary>
	/// <param name='active'>
	/// If set to <c>true</c> active.
	/// </param>
	/// <param name='isCurve'>
	/// If set to <c>true</c> is curve.
	/// </param>
	public void SetActive(bool active, bool isCurve = false)
	{
		curve = isCurve;
		if (active)
		{
			// Showing the line always starts with the normal white colour and a freshly computed
			// curve.
			SetAlert(false);
			MakeCurve();
		}
		
		// Hides or shows this object and all its children.
		gameObject.SetActiveRecursively(active);
	}
	
	public void SetActive(bool active, bool isCurve, Transform targetTrans)
	{
		if (targetTrans == null)
			Debug.LogError("FishingLineRender.SetActive() targetTrans is null");
		
		// target is read only by straight mode in Update.
		target = targetTrans;
		SetActive(active, isCurve);
	}
	
	void Init()
	{
		fishingFloat = GameManager.GetInstance().fishingFloat.gameObject.transform;
		
		if (lineRender == null)
		{
			lineRender = (LineRenderer)GetComponent("LineRenderer");
			if (lineRender == null)
				Debug.LogError("FishingLine.Start() LineRenderer Component can't find");
			
			// Sizes the renderer for curve mode; MakeCurve sets this again, and straight mode
			// shrinks it to 2.
			lineRender.SetVertexCount(countLine + 1);
		}
		
		if (lineStartPoint == null)
			FindStartPoint();
	}
	
	void setControlPoint()
	{
		if (lineStartPoint == null)
			FindStartPoint();
		if (lineStartPoint == null) Debug.LogError("FishingLine.setControlPoint() lineStartPoint is null");
		
		fishingFloat = GameManager.GetInstance().fishingFloat.gameObject.transform;
		
		Transform mylocator = null;
		mylocator = (Transform)lineStartPoint.GetComponent("Transform");
		
		controlPoints[0] = mylocator.position;
		controlPoints[2] = fishingFloat.position;
		// Linear interpolation between the start point and the float position.
		controlPoints[1] = (1 - secondControlPointPosition) * controlPoints[0] + secondControlPointPosition * controlPoints[2];
		controlPoints[1].y += secondControlPointHeight;
	}
	
	public void FindStartPoint()
	{
		Player player = GameManager.GetInstance().player;
		
		if (player != null)
		{
			if (player.m_rodModel == null)
				return;
				
			GameObject model = player.m_rodModel;
			// If the player has no rod model, the method returns early and lineStartPoint stays
			// null.
			lineStartPoint = UtilityFunction.GetChildObject(model, "line_position");
			if (lineStartPoint == null) Debug.LogWarning("FishingLine.FindStartPoint() lineStartPoint is null");
		}
		else
			Debug.LogWarning("FishingLine.FindStartPoint() player is null");
	}
	
	public void SetStartPointObject(GameObject obj)
	{
		lineStartPoint = obj;
	}
	
	public GameObject GetStartPointObject()
	{
		return lineStartPoint;	
	}
	
	private void MakeCurve()
	{
		if (lineRender == null)
			Init();

		lineRender.SetVertexCount(countLine + 1);
		setControlPoint();
		
		float t = 0;
		float inter = 1.0f / countLine;
		Vector3 v;
		v = new Vector3();
		for (int i = 0; i <= countLine; ++i)
		{
			// Quadratic Bézier B(t) = (1-t)²P0 + 2(1-t)tP1 + t²P2. With countLine 10, inter is 0.1
			// and t steps through 0, 0.1, … to about 1, so the first vertex is the start point and
			// the last is about at the float.
			v = Mathf.Pow((1-t), 2.0f) * controlPoints[0] + (2.0f * (1-t) * t) * controlPoints[1] + Mathf.Pow(t, 2.0f) * controlPoints[2];
			lineRender.SetPosition(i, v);
			
			t += inter;
		}
	}
}
