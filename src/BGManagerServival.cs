/*
 * Keeps the scrolling background and ground pieces ahead of the camera during a shot, and tracks
 * which distance stage the run is in. Start caches scene objects and the GUI progress-bar
 * geometry. Update works only while GameServer._instance.isShot is set. It leapfrogs pieces that
 * fall behind the camera and slides the door marker on the progress bar across the current stage.
 * When a stage threshold is crossed, it moves the three Kolobok transforms to the next stage's
 * position.
 */
using UnityEngine;
using System.Collections.Generic;

public class BGManagerServival : MonoBehaviour
{

    public List<Transform> _firstLevelBg;
    public Transform bigKolobok;
    public Transform KolobokHole;
    public Transform KolobokAnim;


    private int _level = 1;

    public List<Transform> _base;
    public Transform _cameraTransform;

    private bool secondLevelLoad = false;
    private bool therdLevelLoad = false;
    private bool forthLevelLoad = false;

	private float _baseScaleX;

	/// <summary>
	/// Parallel to _base: entry i holds the FCube of _base[i], which is re-enabled each time that
	/// piece is recycled.
	/// </summary>
	private FCube[] _baseCubes = new FCube[4];
	private int _bgCounts;

	private static iGUICode_scene _gui;
	private NinjaController _ninja ;
	private float _barLength;
	private float _barStartPos;
	/// <summary>
	/// Reused position buffers; only x changes on a recycle, while y and z stay as captured from
	/// the first base and background piece in Start.
	/// </summary>
	private Vector3 _baaseVector;
	private Vector3  _bgVector;
	/// <summary>
	/// Its y is fixed in Start; its x is recomputed each frame from the camera position.
	/// </summary>
	private Vector2  _doorBarPos ;

    void Start()
    {
       
			// Pairs each background piece with the FCube on the base at the same index, so _base
			// must have at least _firstLevelBg.Count entries.
			for (int i=0; i < _firstLevelBg.Count; i++) {
				_baseCubes [i] = _base [i].GetComponent<FCube>();
			}

			_baaseVector = new Vector3 (_base[0].position.x,_base[0].position.y,_base[0].position.z);
			_bgVector = new Vector3(_firstLevelBg[0].position.x,_firstLevelBg[0].position.y,_firstLevelBg[0].position.z);
			_ninja = GameObject.FindGameObjectWithTag("NinjaController").GetComponent<NinjaController>();


			_gui = GameObject.FindGameObjectWithTag("IGui").GetComponent<iGUICode_scene>();
			_cameraTransform = Camera.main.transform;
			// The door marker starts each stage at _barStartPos and slides toward the hero
			// marker's x as the camera advances through that stage.
			_barStartPos =_gui.ProgressBarDoor.positionAndSize.x;
			_doorBarPos.y = _gui.ProgressBarDoor.positionAndSize.y ;
			_barLength = _gui.ProgressBarBack.positionAndSize.width;
			// The first piece's x scale is treated as the width shared by every background and
			// base piece.
			_baseScaleX = _firstLevelBg[0].localScale.x;
			_bgCounts = _firstLevelBg.Count;
			_level = 1;
        // First-stage markers sit at firstLevelDistance plus 112 for the big Kolobok, plus 104 for
        // the hole and plus 124 for the animation; stages 2 and 3 reuse these offsets from
        // secondLevelDistance and therdLevelDistance.
        bigKolobok.position = new Vector3(GameServer.firstLevelDistance+112, bigKolobok.position.y,bigKolobok.position.z);
        KolobokHole.position = new Vector3(GameServer.firstLevelDistance+104, KolobokHole.position.y, KolobokHole.position.z);
        KolobokAnim.position = new Vector3(GameServer.firstLevelDistance+124, KolobokHole.position.y, KolobokHole.position.z);
	
	}

	// Update is called once per frame
	void Update ()
	{
		if (GameServer._instance.isShot) {
					// A piece is recycled once its x plus half a width is more than one width
					// behind the camera, and it jumps forward by width times piece count. Example:
					// width 1024 and four pieces; a piece at 0 recycles when the camera passes
					// 1536 and moves to 4096.
					for (int i=0; i < _bgCounts; i++) {

						_bgVector.x = _firstLevelBg [i].position.x;
						if (_cameraTransform.position.x - (_bgVector.x + _baseScaleX / 2) > _baseScaleX) {
							_bgVector.x += _baseScaleX * _firstLevelBg.Count; 
				_firstLevelBg[i].position = _bgVector;
								// The base under it moves by width times _base.Count, its FCube is
								// re-enabled, and the BG component re-randomizes its objects.
								_baaseVector.x = _base [i].position.x + _baseScaleX * _base.Count;
								_base[i].position = _baaseVector;
							_baseCubes [i].ReEnable ();
								_firstLevelBg [i].GetComponent<BG> ().RandomizeBGObject ();

						}
					}
			// Each case maps camera x within the current stage to the door marker's x:
			// _barStartPos at the stage start, the hero marker's x at the stage end. Example for
			// stage 1 with firstLevelDistance 3072, _barStartPos 400 and hero x 100: camera x 1592
			// gives 400 - 1592/3184*300 = 250.
			switch (_level) {
			case 1:
				
				_doorBarPos.x =  _barStartPos - _cameraTransform.position.x / (GameServer.firstLevelDistance + 112) * (_barStartPos - _gui.ProgressBarHero.positionAndSize.x);
				_gui.ProgressBarDoor.setPosition (_doorBarPos) ;

				// The stage advances when the fourth background piece passes the stage distance
				// plus 96, so the list needs at least four entries; at most one stage advances per
				// frame.
				if (_firstLevelBg[3].position.x > GameServer.firstLevelDistance + 96) {
                    _level = 2;
                    bigKolobok.position = new Vector3(14448f, bigKolobok.position.y,bigKolobok.position.z);
                    // The hole and animation take the ninja physics body's y at the moment of the
                    // switch.
                    KolobokHole.position = new Vector3(14440f, _ninja._playerPhysicsComp.body.Position.Y, KolobokHole.position.z);
                    KolobokAnim.position = new Vector3(14460f, _ninja._playerPhysicsComp.body.Position.Y, KolobokHole.position.z);
				}
				break;
			case 2:

				_doorBarPos.x  = _barStartPos -  (_cameraTransform.position.x - GameServer.firstLevelDistance - 112) / (GameServer.secondLevelDistance - GameServer.firstLevelDistance) * (_barStartPos  - _gui.ProgressBarHero.positionAndSize.x) ;
				_gui.ProgressBarDoor.setPosition (_doorBarPos) ;  


				if (_firstLevelBg[3].position.x > 14432) {
                    _level = 3;
                    bigKolobok.position = new Vector3(36976f, bigKolobok.position.y,bigKolobok.position.z);
                    KolobokHole.position = new Vector3(36968f, _ninja._playerPhysicsComp.body.Position.Y, KolobokHole.position.z);
                    KolobokAnim.position = new Vector3(36988f, _ninja._playerPhysicsComp.body.Position.Y, KolobokHole.position.z);
					// From stage 3 on, the hole and animation renderers are switched off when they
					// are moved.
					KolobokHole.renderer.enabled = false;
					KolobokAnim.renderer.enabled = false;
				}
				break;
			case 3:

				_doorBarPos.x  = _barStartPos - (_cameraTransform.position.x - GameServer.secondLevelDistance - 112) / (GameServer.therdLevelDistance - GameServer.secondLevelDistance) * (_barStartPos -  _gui.ProgressBarHero.positionAndSize.x) ;
				_gui.ProgressBarDoor.setPosition (_doorBarPos) ;  

				if (_firstLevelBg[3].position.x > 36960) {
                    _level = 4;
                    bigKolobok.position = new Vector3(73840f, bigKolobok.position.y,bigKolobok.position.z);
                    KolobokHole.position = new Vector3(73832.5f, _ninja._playerPhysicsComp.body.Position.Y, KolobokHole.position.z);
                    KolobokAnim.position = new Vector3(73853f, _ninja._playerPhysicsComp.body.Position.Y, KolobokHole.position.z);
					KolobokHole.renderer.enabled = false;
					KolobokAnim.renderer.enabled = false;
				}

				break;
			// Stage 4 has no threshold, so _level stays 4 for the rest of the run.
			case 4:

				_doorBarPos.x  = _barStartPos - (_cameraTransform.position.x - GameServer.therdLevelDistance - 112) / (GameServer.forthLevelDistance - GameServer.therdLevelDistance) * (_barStartPos -  _gui.ProgressBarHero.positionAndSize.x) ;
				_gui.ProgressBarDoor.setPosition (_doorBarPos) ;  
				break;

			}



				}
		}
}
