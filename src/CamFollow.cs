/*
 * Drives the main orthographic camera during a shot. Each frame it steps the view size toward
 * targets set by public flags, then picks a y and sets the x either to trail the player at a fixed
 * offset or to stay put. tempy is the lowest y the follow logic accepts, and the zoom steps move
 * it along with the size. Each zoom clears its own flag when it reaches its size.
 */
using UnityEngine;

public class CamFollow : MonoBehaviour
{
	
	private const float MinCamY = 0;
	/// <summary>
	/// Upper bound for a followed y; the game-over zoom lowers it to 20 for the rest of the scene.
	/// </summary>
	private float MaxCamY = 27f;
	private float originalCamDistance;
	private float originalCamY;
	private Transform Player;
	public float tempy = -4.094362f;
	public bool yFollow;
	public int xFollow;
	public bool zoomOut;
	public float cameraYdiff;
	public bool strtCamZoom = false;

    public bool doorCamZoom = false;
    public bool doorCamZoomOut = false;
    public float GameOverCamZoom = 0;

	private Vector3 camVector;

	void Start ()
	{
		Player = GameObject.FindGameObjectWithTag ("Player").transform;
		// Horizontal gap kept while xFollow is 1, measured once from the starting layout.
		originalCamDistance = Player.position.x - transform.position.x;
		originalCamY = transform.position.y;
		camera.orthographicSize = 8f;
		camVector = new Vector3 (transform.position.x, tempy, transform.position.z);
		transform.position = camVector;
	}

    /// <summary>
    /// LateUpdate runs after every Update, so the camera uses the player's position from this
    /// frame.
    /// </summary>
    void LateUpdate()
    {
        if (GameServer._instance.isShot)
        {


            // Reset to 0 each frame, so with xFollow 0 or 1 the camera's y goes to 0 when neither
            // zoomOut, the game-over zoom nor yFollow sets it.
            float targetY = 0;



            // Glides down by cameraYdiff units per second until reaching originalCamY, then hands
            // over to the player's y. After CalculateYDiff the descent takes about a second: from
            // y 20 to an original 5 the rate is 15 per second.
            if (zoomOut)
            {
                if (transform.position.y > originalCamY)
                {
                    targetY = transform.position.y - cameraYdiff * Time.deltaTime;
                }
                else
                {
                    zoomOut = false;
                    targetY = Player.position.y;
                }
            }
            // Zoom steps are per frame, not per second: 8 to 12 at 0.05 takes 80 frames while
            // tempy rises toward 0.
            if (strtCamZoom)
            {
                if (Camera.main.orthographicSize < 12)
                {
                    Camera.main.orthographicSize += 0.05f;
                    if (tempy < 0)
                    {
                        tempy += 0.05f;
                    }
                }
                else
                {
                    Camera.main.orthographicSize = 12;
                    tempy = 0;
                    strtCamZoom = false;
                }
            }

            if (doorCamZoom)
            {

                if (Camera.main.orthographicSize > 8)
                {
                    Camera.main.orthographicSize -= 0.125f;
                    tempy -= 0.125f;
                }
                else
                {
                    Camera.main.orthographicSize = 8;
                    tempy = -4.094362f;
                    doorCamZoom = false;
                }
            }
            // A nonzero GameOverCamZoom pins the camera y to that value each frame until the size
            // reaches 5, when the field is cleared.
            if (GameOverCamZoom != 0)
            {

                if (Camera.main.orthographicSize > 5)
                {
                    Camera.main.orthographicSize -= 0.1f;
                    tempy -= 0.1f;
                    MaxCamY = 20;
                    camVector.x = transform.position.x;
                    camVector.y = GameOverCamZoom;
                    transform.position = camVector;
                    targetY = GameOverCamZoom;

                     
                }
                else
                {
                    Camera.main.orthographicSize = 5;
                    tempy = -4.094362f;
                    GameOverCamZoom = 0;
                }
            }
            if (doorCamZoomOut)
            {

                if (Camera.main.orthographicSize < 24)
                {
                    Camera.main.orthographicSize += 0.05f;
                    tempy += 0.05f;
                }
                else
                {
                    Camera.main.orthographicSize = 24;
                    doorCamZoomOut = false;
                }
            }
            // The game-over zoom holds its y, so the player is not followed meanwhile.
            if (yFollow && GameOverCamZoom == 0)
            {
                // Uses the player's y but never below tempy; a result outside tempy to MaxCamY
                // keeps the current y instead.
                if (Player.position.y < tempy)
                {
                    targetY = tempy;
                }
                else targetY = Player.position.y;
                if (targetY < tempy || targetY > MaxCamY)
                {
                    targetY = transform.position.y;
                }

            }
            if (xFollow == 1)
            {
                camVector.x = Player.position.x - originalCamDistance;
                camVector.y = targetY;
                transform.position = camVector;
            }
            if (xFollow == 0)
            {
                camVector.x = transform.position.x;
                camVector.y = targetY;
                transform.position = camVector;
            }
        }
    }
	
	
	/// <summary>
	/// Call before setting zoomOut so the descent rate matches the current height above the
	/// starting y.
	/// </summary>
	public void CalculateYDiff ()
	{
		
		cameraYdiff = transform.position.y - originalCamY;
	}
	
	
}
