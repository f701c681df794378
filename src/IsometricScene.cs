/*
 * Draws a red isometric grid over a screen-space parallelogram set by corners p1, p2 and p4, and
 * maps the mouse position to a grid cell. Start turns the corners into the equation of edge p1–p2,
 * the slope of edge p1–p4, row and column counts and edge angles, and hooks PostRender to
 * EventManager's post-render event. PostRender then draws the grid lines with GL in viewport
 * space. OnGUI records where a mouse drag starts and ends, works out its angle and logs CellValue.
 * CellValue turns the mouse's perpendicular distances from the two edges through p1 into cell
 * indices.
 */
using UnityEngine;
using System.Collections.Generic;

public class IsometricScene : MonoBehaviour {

	public float cellSize;
	private int numberOfRows;
	private int numberOfColumns;
	
	public List<GameObject> _objectsList;
	public Material mat;

	public Vector2 p1;
	public Vector2 p2;
	public Vector2 p3;
	public Vector2 p4;
	
	public float xTiltOfBG = 30f;
	public float yTiltOfBG = 30f;
	
	private float xSlope;
	private float ySlope;
	private float xEquConstant;
	private float yEquConstant;
	
    private Vector2 strtPoint;
    private Vector2 endPoint;
    private float angle;

    private bool mousePressed;
		
	void Awake() {
		// This collects only the objects tagged at wake time, so objects created later are not in
		// the list.
		_objectsList = new List<GameObject>();
		_objectsList.AddRange(GameObject.FindGameObjectsWithTag("isometricObject"));
	}

	// Use this for initialization
	void Start () {
		
		// PostRender runs only through this subscription.
		EventManager._instance._postRender += new EventManager.NonParameterizedDelegate(PostRender);
		
		// This is the slope of edge p1–p2. For example, p1=(100,100) and p2=(300,200) give 0.5.
		xSlope = (p1.y - p2.y) / (p1.x - p2.x);
		ySlope = (p4.y - p1.y) / (p4.x - p1.x);
		
		print("Distance : " + Vector2.Distance(p1, p2));
		
		// The intercept is c = y − m·x at p1, so with the numbers above it is 100 − 0.5·100 = 50.
		xEquConstant = p1.y - xSlope * p1.x;
		yEquConstant = p1.y - ySlope * p1.x;
		
		// The count is truncated, so a partial cell is dropped: an edge of 230 with cellSize 50
		// gives 4.
		numberOfRows = (int)(Vector2.Distance (p1, p4)/cellSize);
		numberOfColumns = (int)(Vector2.Distance (p1, p2)/cellSize);
		
		// These lines replace the inspector values with radians taken from the edge slopes, and
		// PostRender feeds them to Sin and Cos.
		xTiltOfBG = Mathf.Atan(xSlope);
		yTiltOfBG = Mathf.Atan(ySlope);
		
		print (numberOfRows + "          " + numberOfColumns);
	}
    void OnGUI()
    {
        GUILayout.Label("Angle between " + strtPoint + "  and  " + endPoint + " is " + angle + " and distance is " + Vector3.Distance(strtPoint, endPoint));

        if (Event.current.type == EventType.MouseDown)
        {
            strtPoint = Input.mousePosition;
            mousePressed = true;
        }

        if (Event.current.type == EventType.MouseUp)
        {
            endPoint = Input.mousePosition;
            // Drag angle in degrees, e.g. a drag from (0,0) to (100,100) gives slope=1 and 45 degrees.
            float slope = (endPoint.y - strtPoint.y) / (endPoint.x - strtPoint.x);
            // Atan returns values only within ±90°, so drags in opposite directions along the same
            // line give the same angle.
            angle = Mathf.Atan(slope) * 180 / Mathf.PI;

	        print(CellValue());
            mousePressed = false;
        }

    }
    void Update() {
		if (mousePressed)  {
	    	Debug.DrawLine(Camera.main.ScreenToWorldPoint(strtPoint), Camera.main.ScreenToWorldPoint(Input.mousePosition));
		} 
    }

	void SetZValues() {
	}
    public float GetModifiedZvalue(Transform objTransform)
	{
		return 0f;
	}
	
	public Vector2 CellValue() {
		
		Vector2 point = Input.mousePosition;
		Vector2 value = new Vector2();
		
		float distY = 0f;
		float distX = 0f;
		
		// Point-to-line distance |y - m*x - c| / sqrt(m²+1) from the mouse to the line through p1
		// with xSlope (edge p1–p2).
		distX = Mathf.Abs (point.y - point.x*xSlope - xEquConstant)/Mathf.Sqrt (Mathf.Pow(xSlope, 2) + 1);
		
		Vector2 perpPoint2;
		// U scales the edge normal so that point plus U·normal lands on line p4–p1. For example,
		// p4=(0,0), p1=(0,100) and mouse (30,50) give U=0.3, which puts perpPoint2 at (0,50) and
		// distY at 30.
		float U = ((p1.y-p4.y)*(point.x-p4.x)-(p1.x-p4.x)*(point.y-p4.y))/(Mathf.Pow((p1.y-p4.y),2)+Mathf.Pow((p1.x-p4.x),2)) ;           
		
		perpPoint2 = new Vector2(point.x - U*(p1.y-p4.y),point.y + U*(p1.x-p4.x));
		distY = Vector2.Distance(perpPoint2,point); 
			
		print ("         " + perpPoint2 + "        " + distY + "           " + distX + "        " + Vector2.Distance(p1, point));    
		
		
		// The x index comes from the distance to edge p1–p4 and the y index from edge p1–p2. For
		// example, distY 30, distX 120 and cellSize 50 give (0,2). Both distances are unsigned, so
		// points on either side of an edge map to the same index.
		value = new Vector2(Mathf.FloorToInt(distY/cellSize), Mathf.FloorToInt(distX/cellSize));
		return value;
	}
	
	public void PostRender() {
		GL.PushMatrix();
		mat.SetPass(0);
		// LoadOrtho sets a 0–1 coordinate space, which is why every screen-space corner goes
		// through ScreenToViewportPoint.
		GL.LoadOrtho();
		
		float yShift = 0f;
		float xShift = 0f;
		
		for(int i=0; i<=numberOfRows;i++) {
			
			GL.Begin(GL.LINES);
			GL.Color(Color.red);
			// Row i is edge p1–p2 moved i·cellSize backward along the direction at angle
			// yTiltOfBG.
			yShift = -i*cellSize*Mathf.Sin(yTiltOfBG);
			xShift = -i*cellSize*Mathf.Cos(yTiltOfBG);
			GL.Vertex(Camera.main.ScreenToViewportPoint(new Vector2(p1.x + xShift, p1.y + yShift)));
			GL.Vertex(Camera.main.ScreenToViewportPoint(new Vector2(p2.x + xShift, p2.y + yShift)));
			GL.End();
			
		}
		
		for(int i=0; i<=numberOfColumns;i++) {
			
			GL.Begin(GL.LINES);
			GL.Color(Color.red);
			// Column i is edge p1–p4 moved i·cellSize along the direction at angle xTiltOfBG.
			yShift = i*cellSize*Mathf.Sin(xTiltOfBG);
			xShift = i*cellSize*Mathf.Cos(xTiltOfBG);
			GL.Vertex(Camera.main.ScreenToViewportPoint (new Vector2(p1.x + xShift, p1.y + yShift)));
			GL.Vertex(Camera.main.ScreenToViewportPoint (new Vector2(p4.x + xShift, p4.y + yShift)));
			GL.End();
		}
		
		// This restores the matrix pushed at the start of PostRender.
		GL.PopMatrix();
	}
}
