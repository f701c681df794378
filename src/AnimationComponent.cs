using UnityEngine;
using System.Collections;
using iGUI;


/// <summary>
/// Plays frames from one sprite-sheet texture by changing the material's UV scale and offset.
/// Frames are numbered from 1, row by row from the top-left cell, and a timer advances them.
/// </summary>
[RequireComponent (typeof(TextureComponent))]
public class AnimationComponent : MonoBehaviour {
	public 	_Animation[] animations;
    /// <summary>
    /// The animations.they are used when there is only one texture and different animations.they can be used for cyclic animation too
    /// User can define a starting  and ending , u can also define variable time for every individial animation .each animation 
    /// is driven by an index and starts from one.if user doesnt defines it himself then these animations are automatically generated
    /// in the code
    /// </summary>
	
	
	public 	float animationDelay=0.05f;
/// <summary>
/// The animation delay if u define individul animation time then it directly refers animation time delay
/// </summary>	
	
	public int frameNumber=1;
	/// <summary>
	/// The frame number gives u details about current frame no based on num of animation ie between starting and ending frame and not the
    /// total frames in the texture
	/// </summary>
	float _frameWidth;
    /// <summary>
    /// This defines uv.x value of the shader [base.renderer.material.mainTextureScale.x]
    /// </summary>
	float _frameHeight;
/// <summary>
/// This defines uv.y value of the shader [base.renderer.material.mainTextureScale.y]
/// </summary>
	public int totalColumns;
	public int totalRows;
	public int  totalFrames;
	/// <summary>
	/// The total columns & total rows defines total columns and total rows in the texture.frames automatically counts 
    /// when user defines total columns and rows.
	/// </summary>
	private int maxFrame;
	private int minFrame;
/// <summary>
/// This defines the end and start frame of the currently active animation.
/// </summary>
	private int rowNumber		;
	private	int columnNumber	;
/// <summary>
/// This defines  current row and column number  in the texture row no -->y axis & column no-->x axis/
/// </summary>	
	public string currentAnimName=string.Empty;
    /// <summary>
    /// It is displayed on the editors as currenty active animation name
    /// </summary>
	
	
	
	
	public int currentAnimationIndex=0;
    /// <summary>
    /// This is the index by the user chose the currently runningg animatetion
    /// </summary>
	public bool bPause;	
	public bool playAutomatically=true;
/// <summary>
/// animations are automatically played according to the time settings.still user can also define next animation at the end of 
/// each animation
/// </summary>
	private bool bPlayOnce		;
	public float originalAnimationDelay;
	private int animDir=1;
/// <summary>
/// direction of the animation.it is forwared for 1 normally and backward for -1..it is toggled for reverse loop animation
/// </summary>
	
	private bool reverseLooping;
	private float delTime;
	private TextureComponent _texComp;
/// <summary>
/// is the component that holds path of the current texture for the animation.all operations are applied to this texture
/// this is automatically initialized,no need to assign it manually.
/// </summary>
	
	public bool isPlaying;




    private NinjaController _ninja;
	void Awake () {
		_texComp=GetComponent<TextureComponent>();

	}
	
    /// <summary>
    /// These flags are static, so they are shared by every instance and keep their values across
    /// scene loads until something resets them. isOpen allows only one milestone picture on screen
    /// at a time.
    /// </summary>
    public static bool isOpen = true;
    /// <summary>
    /// This is the distance between milestones in world x units. Milestone k is reached at x &gt;=
    /// milestoneDistance * k, so 500, 1000, up to 2500.
    /// </summary>
    public static int milestoneDistance = 500;
    public static bool IsShow_1 = false;
    public static bool IsShow_2 = false;
    public static bool IsShow_3 = false;
    public static bool IsShow_4 = false;
    public static bool IsShow_5 = false;
	// Use this for initialization
	void Start () {
        isOpen = true;
        _ninja = GameObject.FindGameObjectWithTag("NinjaController").transform.GetComponent<NinjaController>();
		// totalColumns and totalRows must be set above zero before Start, or the frame size
		// becomes infinite.
		_frameWidth=1.0f/totalColumns;
		_frameHeight=1.0f/totalRows;
		renderer.material.mainTextureScale=new Vector2(_frameWidth,_frameHeight);
		// UV origin is bottom-left, so the first row sits at the top. For example, 4 rows give a
		// frame height of 0.25 and a starting offset y of 0.75.
		renderer.material.mainTextureOffset=new Vector2(0,1.0f-_frameHeight);

		// With no animations defined, one default animation is built covering frames 1 to
		// totalFrames. It is named after the texture and uses the component delay.
		if(animations == null || animations.Length==0)
		{
			minFrame=1;
			maxFrame= totalFrames;
			animations=new _Animation[1];
			animations[0]=new _Animation(renderer.material.mainTexture.name,1,maxFrame,animationDelay);
		}else{
			
			// currentAnimationIndex as set in the editor picks the starting animation and must be
			// a valid index.
			minFrame= animations[currentAnimationIndex]._startFrame;
		
		maxFrame=animations[currentAnimationIndex]._endFrame;
			if(playAutomatically)
             {
				// A delay of 0 keeps the component delay.
				if(animations[currentAnimationIndex]._animationDelay!=0)
					animationDelay=animations[currentAnimationIndex]._animationDelay;
				isPlaying=true;
			}
			currentAnimName=animations[currentAnimationIndex]._name;
		}

		if(!playAutomatically)
			bPause=true;
		
		originalAnimationDelay=animationDelay;
		// Frames advance on this timer, not in Update. The first step comes after one delay, and
		// each later step after another.
		InvokeRepeating("AnimationUpdate", animationDelay, animationDelay);
	
	}
	

    void Update()
    {


        // In tester model 2, only the last picture is shown, once x reaches 3000. The milestone
        // popups below are skipped by the return.
        if (PlayerPrefs.GetInt("tester_model") == 2)
        {


            if (_ninja._player.transform.position.x >= 3000)
            {
                 iGUICode_scene.instance.image3_5.enabled = true;
            }
        }
        // Negative x is clamped to 0, then the integer is divided by 10. For example, x = 1234.7
        // becomes 1234 / 10 = 123, shown as "123m".
        iGUICode_scene.instance.label6.label.text = (((int)(_ninja._player.transform.position.x <= 0 ? 0 : _ninja._player.transform.position.x)) / 10) + "m";
        if (PlayerPrefs.GetInt("tester_model") == 2)
        {
            return;
        }
        if (isOpen)
        {
            // Milestones are tested from highest to lowest, so only the highest reached one is
            // considered. If x passes two thresholds while a picture is showing, the lower flag is
            // never set and that picture never appears.
            if (_ninja._player.transform.position.x >= milestoneDistance * 5)
            {
                if (!IsShow_5)
                {
                    IsShow_5 = true;
                    InitShowImageView();
                    iGUICode_scene.instance.image3_5.enabled = true;
                    isOpen = false;
                    // The last milestone passes allowNext = false, so isOpen stays false afterwards and
                    // no further popups trigger.
                    ShowImageView(iGUICode_scene.instance.image3_5, false);
                }
            }
            else if (_ninja._player.transform.position.x >= milestoneDistance * 4)
            {
                if (!IsShow_4)
                {
                    IsShow_4 = true;
                    InitShowImageView();
                    iGUICode_scene.instance.image3_4.enabled = true;
                    isOpen = false;
                    ShowImageView(iGUICode_scene.instance.image3_4);
                }
            }
            else if (_ninja._player.transform.position.x >= milestoneDistance * 3)
            {
                if (!IsShow_3)
                {
                    IsShow_3 = true;
                    InitShowImageView();
                    iGUICode_scene.instance.image3_3.enabled = true;
                    isOpen = false;
                    ShowImageView(iGUICode_scene.instance.image3_3);
                }
            }
            else if (_ninja._player.transform.position.x >= milestoneDistance * 2)
            {
                if (!IsShow_2)
                {
                    IsShow_2 = true;
                    InitShowImageView();
                    iGUICode_scene.instance.image3_2.enabled = true;
                    isOpen = false;
                    ShowImageView(iGUICode_scene.instance.image3_2);
                }
            }
            else if (_ninja._player.transform.position.x >= milestoneDistance * 1)
            {
                if (!IsShow_1)
                {
                    IsShow_1 = true;
                    InitShowImageView();
                    iGUICode_scene.instance.image3_1.enabled = true;
                    isOpen = false;
                    ShowImageView(iGUICode_scene.instance.image3_1);
                }
            }
        }
    }

    /// <summary>
    /// Hides all five pictures so the one enabled next is the only one visible.
    /// </summary>
    public static void InitShowImageView()
    {
        iGUICode_scene.instance.image3_1.enabled = false;
        iGUICode_scene.instance.image3_2.enabled = false;
        iGUICode_scene.instance.image3_3.enabled = false;
        iGUICode_scene.instance.image3_4.enabled = false;
        iGUICode_scene.instance.image3_5.enabled = false;
    }
    private void ShowImageView(iGUIImage image,bool allowNext=true)
    {
        StartCoroutine(HideImageAfterDelay(image,allowNext));
    }

    /// <summary>
    /// Hides the picture after 5 seconds. allowNext decides whether the next milestone may trigger.
    /// </summary>
    IEnumerator HideImageAfterDelay(iGUIImage image,bool allowNext)
    {
        yield return new WaitForSeconds(5);
        image.enabled = false;
        if (allowNext)
        {
            isOpen = true;
        }
        else
        {
            isOpen = false;
        }
    }
    /// <summary>
    /// This function basically disables the rendering of the texture
    /// </summary>
    public	void Disable()
	{
		_texComp.Disable();
	}
    /// <summary>
    /// This function basically enables the rendering of the texture
    /// </summary>
	public void Enable()
	{
		_texComp.Enable();
	}
    /// <summary>
    /// This function basically pauses the running animations
    /// </summary>
	public void Pause()
	{
		bPause=true;
	}
    /// <summary>
    /// This function basically stops the running animation
    /// </summary>
	
	public void Stop()
	{
		bPause=true;
		// Rewinds to the first frame of the current range. The UV is not redrawn until a frame is
		// next set or stepped.
		frameNumber=minFrame;
	} 
    /// <summary>
    /// This function basically plays the animation by index
    /// </summary>
    /// <param name="index"></param>
	
	
	public	void Play(int index)
	{
		// An out-of-range index is logged and the current animation carries on unchanged.
		if(index>animations.Length-1 || index<0)
		{
			Debug.LogError("Error in Animation:  Index is more than the number of animations found.");
			return;
		}
			

		minFrame= animations[index]._startFrame;
		frameNumber=minFrame;
		maxFrame=animations[index]._endFrame;
		currentAnimName=animations[index]._name;
		currentAnimationIndex=index;
		// A per-animation delay of 0 means the animation uses the delay saved at load time.
		if(animations[index]._animationDelay!=0)
		{
			ChangeAnimationSpeed(animations[index]._animationDelay);
		}else
		{
			ChangeAnimationSpeed(originalAnimationDelay);
		}	
		bPause=false;
		bPlayOnce=false;
		reverseLooping=false;
		isPlaying=true;
	
	}
	
	/// <summary>
	/// Animations can be played with their names .no need to remember their sequences.they are arranged automatically according
    /// to the name.to play an animation ,just give a call to the function with name of the animation u want to run.
	/// </summary>
	/// <param name="_animName"></param>
	
	
		public	void Play(string _animName)
	{
		// The first animation with a matching name wins. Any later one with the same name cannot
		// be reached by name.
		for(int i=0;i<animations.Length;i++)
		{
			if(animations[i]._name==_animName)
			{
				minFrame= animations[i]._startFrame;
				frameNumber=minFrame;
				maxFrame=animations[i]._endFrame;
				currentAnimName=animations[i]._name;
				currentAnimationIndex=i;
				if(animations[i]._animationDelay!=0)
				{
					ChangeAnimationSpeed(animations[i]._animationDelay);
				}else
				{
					ChangeAnimationSpeed(originalAnimationDelay);
				}	
				bPause=false;
				bPlayOnce=false;
				reverseLooping=false;
				isPlaying=true;
				
				return;
			}
			
		}
		
		Debug.LogError("Error in Animation:  Animation by the given name not found.");
	}
    /// <summary>
    /// This function basically plays the animation once by its index
    /// </summary>
    /// <param name="index"></param>
	public	void PlayOnce(int index=0)
	{
		
		// Unlike Play, this leaves currentAnimationIndex unchanged.
		if(index>animations.Length-1 || index<0)
		{
			Debug.LogError("Error in Animation:  Index is more than the number of animations found.");
			return;
		}
			
		
		minFrame= animations[index]._startFrame;
		frameNumber=minFrame;
		maxFrame=animations[index]._endFrame;
		currentAnimName=animations[index]._name;
		if(animations[index]._animationDelay!=0)
		{
			ChangeAnimationSpeed(animations[index]._animationDelay);
		}else
		{
			ChangeAnimationSpeed(originalAnimationDelay);
		}	

		bPause=false;
		bPlayOnce=true;
		reverseLooping=false;
		isPlaying=true;
	}
	
    /// <summary>
    /// This plays the animation looped by its index
    /// </summary>
    /// <param name="index"></param>
	public	void PlayReverseLoooped( int index)
	{
		print("animation lengths" +index);
		if(index>animations.Length-1 || index<0)
		{
			Debug.LogError("Error in Animation:  Index is more than the number of animations found.");
			return;
		}
			
		
		minFrame= animations[index]._startFrame;
		frameNumber=minFrame;
		maxFrame=animations[index]._endFrame;
		currentAnimName=animations[index]._name;
		if(animations[index]._animationDelay!=0)
		{
			ChangeAnimationSpeed(animations[index]._animationDelay);
		}else
		{
			ChangeAnimationSpeed(originalAnimationDelay);
		}
		
		bPause=false;
		bPlayOnce=false;
		reverseLooping=true;
		isPlaying=true;
	}
	/// <summary>
	/// Called by the repeating timer. No frame moves while paused, while the texture is disabled,
	/// or while the framework is globally paused.
	/// </summary>
	private void AnimationUpdate()
	{
		if(!bPause && _texComp._enabled && !FrameworkUtilitiesManager.isPaused)
		{
			frameNumber+=animDir;
			
			// Play-once holds the last frame and stops. Reverse looping steps back two, so the end
			// frame is not shown twice: max + 1 becomes max - 1.
			if(frameNumber > maxFrame && animDir > 0)
			{
				if(bPlayOnce)
				{
					frameNumber=maxFrame;
					isPlaying=false;
					bPause=true;
				}
					
				else if(reverseLooping)
				{
					frameNumber-=2;
					animDir*=-1;
				}
				else
					frameNumber = minFrame;
			}
			else if(frameNumber < minFrame && animDir < 0)
			{
				if(bPlayOnce)
				{
					frameNumber=minFrame;
					isPlaying=false;
					bPause=true;
				}
					
				else if(reverseLooping)
				{
					frameNumber+=2;
					animDir*=-1;
				}
				else
					frameNumber = maxFrame;
				
			}
				
			// For a 1-based frame with 4 columns, frame 6 gives row floor(5 / 4) + 1 = 2 and
			// column 6 % 4 = 2. Frame 8 gives column 0, which maps to column 4.
			rowNumber = (int)Mathf.Floor((frameNumber-1f)/totalColumns) + 1;
			columnNumber= (frameNumber%totalColumns);

			columnNumber= (columnNumber==0)? (totalColumns):(columnNumber);
			
			
			// Offset x moves right by whole frame widths. Offset y counts down from the top, so
			// row 1 is at 1 - frameHeight.
			renderer.material.mainTextureOffset = new Vector2((columnNumber-1)*_frameWidth,1.0f-(rowNumber*_frameHeight));
	
		}
  
	}

    /// <summary>
    /// when invoked change the speed of the animation .this function is called automatically ,
    /// if the user defines individual speeds of the animations.just call this function if u want to change speed
    /// of current animation
    /// </summary>
    /// <param name="_delay"></param>
	public void ChangeAnimationSpeed(float _delay)
	{
		animationDelay=_delay;
		// The old timer is cancelled first; otherwise two timers would each advance frames.
		CancelInvoke("AnimationUpdate");
		InvokeRepeating("AnimationUpdate", animationDelay, animationDelay);
	}

    /// <summary>
    /// basically advances the frame number by one and does the calculations for the uv.or u can say it takes
    /// u to next required sprite. underlying assumption is that u have the animations aree in separate rows one 
    /// below other or who texture has only one row and multiple columns .its not suitable if one animation is written
    /// in more than one rows.if no is=s true its default functionality remains the same.it performs all check
    /// </summary>
    /// <param name="isLoopable"></param>
	public	void NextFrame(bool isLoopable=true)
	{
		frameNumber++;
		
		// Past the range end, this wraps to minFrame. When not loopable, it undoes the step and
		// returns without redrawing.
		if(frameNumber>maxFrame)
		{
			if(isLoopable)
				frameNumber= minFrame;
			
			else{
				frameNumber--;
				return;
			}
		}

		rowNumber = (int)Mathf.Floor((frameNumber-1f)/totalColumns) + 1;
		columnNumber= (frameNumber%totalColumns);
		
		columnNumber= (columnNumber==0)? (totalColumns):(columnNumber);
		
		
		renderer.material.mainTextureOffset = new Vector2((columnNumber-1)*_frameWidth,1.0f-(rowNumber*_frameHeight));
		
	}

    /// <summary>
    /// similar functionality as next frame but in reverse direciton
    /// </summary>
    /// <param name="isLoopable"></param>
	public	void PrevFrame(bool isLoopable=true)
	{
		frameNumber--;
		
		// Below the range start, looping wraps to maxFrame.
		if(frameNumber<minFrame)
		{
			if(isLoopable)
				frameNumber= maxFrame;
			
			else{
				frameNumber++;
				return;
			}
		}
		
		rowNumber = (int)Mathf.Floor((frameNumber-1f)/totalColumns) + 1;
		columnNumber= (frameNumber%totalColumns);
		
		columnNumber= (columnNumber==0)? (totalColumns):(columnNumber);
		
		
		renderer.material.mainTextureOffset = new Vector2((columnNumber-1)*_frameWidth,1.0f-(rowNumber*_frameHeight));
		
	}

    /// <summary>
    /// jumps the current frame to the desired index  and recalculates the uv.
    /// </summary>
    /// <param name="frameNo"></param>
    /// <returns></returns>
	public	bool SetToFrame(int frameNo)
	{
		// Accepts any frame from 1 to totalFrames, even outside the current animation's range.
		// Anything else returns false and changes nothing.
		if(	frameNo<=totalFrames && frameNo >0)
		{
			frameNumber =frameNo;

			rowNumber = (int)Mathf.Floor((frameNumber-1f)/totalColumns) + 1;
			columnNumber= (frameNumber%totalColumns);
			
			columnNumber= (columnNumber==0)? (totalColumns):(columnNumber);

			
			renderer.material.mainTextureOffset = new Vector2((columnNumber-1)*_frameWidth,1.0f-(rowNumber*_frameHeight));

			return true;
		}

		return false;

	}

    /// <summary>
    /// This is useful in operations with animations. in these one animation is played followed by
    /// other .we wish to change the texture after the first one is completed .this function
    /// is the solution for this.if there is need to substitute the whole definition of the texture
    /// u can do same things with this also .it refreshes all data and plays the new animation after changing 
    /// the texture
    /// </summary>
    /// <param name="FileName"></param>
    /// <param name="noRows"></param>
    /// <param name="noColumns"></param>
    /// <param name="TotalFrames"></param>
    /// <param name="animDelay"></param>
    /// <param name="playauto"></param>
    /// <param name="anims"></param>
	
	public	void LoadNewAnimation(string FileName,int noRows, int noColumns, int TotalFrames, float animDelay, bool playauto=false,_Animation [] anims=null)
	{
		// Loading the same texture path again does nothing, including any new layout or
		// animations.
		if(_texComp._texture!=FileName)
		{

		_texComp.ChangeTexture(FileName);
		totalRows=noRows;
		totalColumns=noColumns;
		totalFrames=TotalFrames;
		animationDelay=animDelay;
		animations=anims;
		playAutomatically=playauto;
		frameNumber=1;
		_frameWidth=1.0f/totalColumns;
		_frameHeight=1.0f/totalRows;
		renderer.material.mainTextureScale=new Vector2(_frameWidth,_frameHeight);
		renderer.material.mainTextureOffset=new Vector2(0,1.0f-_frameHeight);



		if(animations == null || animations.Length==0)
		{
			minFrame=1;
			maxFrame= totalFrames;
			animations=new _Animation[1];
			animations[0]=new _Animation(renderer.material.mainTexture.name,1,maxFrame,animationDelay);
		}else{
			
			// currentAnimationIndex carries over from the previous set of animations while it is
			// valid in the new array; otherwise the first animation is taken.
			if(currentAnimationIndex>animations.Length-1)
				currentAnimationIndex=0;
			minFrame= animations[currentAnimationIndex]._startFrame;
			
			maxFrame=animations[currentAnimationIndex]._endFrame;
			if(playAutomatically && animations[currentAnimationIndex]._animationDelay!=0)
				animationDelay=animations[currentAnimationIndex]._animationDelay;
			currentAnimName=animations[currentAnimationIndex]._name;
		}
		
		// Auto-play also ends a pause left by Stop or Pause.
		bPause=!playAutomatically;
		if(playAutomatically)
			isPlaying=true;
		
		originalAnimationDelay=animationDelay;
		CancelInvoke("AnimationUpdate");
		InvokeRepeating("AnimationUpdate", animationDelay, animationDelay);
		}
	}

    /// <summary>
    /// This is the same as the animation function above just that it is used with texture2d as
    /// the parameter instead of the path
    /// </summary>
    /// <param name="texture"></param>
    /// <param name="noRows"></param>
    /// <param name="noColumns"></param>
    /// <param name="TotalFrames"></param>
    /// <param name="animDelay"></param>
    /// <param name="playauto"></param>
    /// <param name="anims"></param>
	
	public	void LoadNewAnimation(Texture2D texture ,int noRows, int noColumns, int TotalFrames, float animDelay, bool playauto=false,_Animation [] anims=null)
	{
		// A null texture leaves the whole current setup in place.
		if(texture!=null)
		{
		
		_texComp.ChangeTexture(texture);
		totalRows=noRows;
		totalColumns=noColumns;
		totalFrames=TotalFrames;
		animationDelay=animDelay;
		animations=anims;
		playAutomatically=playauto;
		frameNumber=1;
		_frameWidth=1.0f/totalColumns;
		_frameHeight=1.0f/totalRows;
		renderer.material.mainTextureScale=new Vector2(_frameWidth,_frameHeight);
		renderer.material.mainTextureOffset=new Vector2(0,1.0f-_frameHeight);
		
		
		
		if(animations == null || animations.Length==0)
		{
			minFrame=1;
			maxFrame= totalFrames;
			animations=new _Animation[1];
			animations[0]=new _Animation(renderer.material.mainTexture.name,1,maxFrame,animationDelay);
		}else{
			
			if(currentAnimationIndex>animations.Length-1)
				currentAnimationIndex=0;
			minFrame= animations[currentAnimationIndex]._startFrame;
			
			maxFrame=animations[currentAnimationIndex]._endFrame;
			if(playAutomatically && animations[currentAnimationIndex]._animationDelay!=0)
				animationDelay=animations[currentAnimationIndex]._animationDelay;
			currentAnimName=animations[currentAnimationIndex]._name;
		}
		
		// Auto-play also ends a pause left by Stop or Pause.
		bPause=!playAutomatically;
		if(playAutomatically)
			isPlaying=true;
		
		originalAnimationDelay=animationDelay;
		CancelInvoke("AnimationUpdate");
		InvokeRepeating("AnimationUpdate", animationDelay, animationDelay);
			}
	}
	
    /// <summary>
    /// Check should be done if end of the animation has been reached or not..can be incorprated in some functions
    /// </summary>
    /// <returns></returns>
	
	public	bool isLastFrame()
	{
		// Returns true while the current frame is maxFrame. For example, with a maximum of 8 it
		// is true on frame 8.
		return(frameNumber==maxFrame)?true:false;
	}

	 
}

/// <summary>
/// Frame range is 1-based and inclusive. A delay of 0 means use the component's saved delay.
/// </summary>
[System.Serializable]
public class _Animation
{
	
	public string _name;
	public int _startFrame;
	public int _endFrame;
	public float _animationDelay;

	public _Animation( string name , int startFrame, int endframe,float animationDelay = 0)
	{
		_name =name;
		_startFrame= startFrame;
		_endFrame= endframe;
		_animationDelay=animationDelay;
		
	}
	
		
}

/// <summary>
/// This is a quadratic Bezier from p0 toward p2, bent by p1. animSpeed is the number of seconds for
/// t to go from 0 to 1.
/// </summary>
[System.Serializable]
public class Beizer
{
	public Vector2 p0;
	public Vector2 p1;
	public Vector2 p2;
	public Vector2 pos;
	public bool isStarted;
	public float animSpeed;
	public float t;
	// Use this for initialization
	public Beizer()
	{
		 p0=Vector2.zero;
		  p1=Vector2.zero;
		  p2=Vector2.zero;
	}
	public void LoadNewAnim(Vector2 _p0, Vector2 _p1,Vector2 _p2, float _speed, bool startAnim=false)
	{
		p0=_p0;
		p1=_p1;
		p2=_p2;
		animSpeed=_speed;
		t=0;
		isStarted=startAnim;
	}
	public void StartAnim()
	{
		isStarted = true;
	}
	public bool UpdateCurve()
	{
		if(isStarted && !FrameworkUtilitiesManager.isPaused)
		{

		t+=Time.deltaTime/animSpeed;
		// This is nested linear interpolation. t = 0 gives p0, t = 1 gives p2, and t = 0.5 gives
		// 0.25 p0 + 0.5 p1 + 0.25 p2.
		pos.x =(1-t)*((1-t)*p0.x+t*p1.x)+t*((1-t)*p1.x+t*p2.x);
		pos.y =(1-t)*((1-t)*p0.y+t*p1.y)+t*((1-t)*p1.y+t*p2.y);
			return true;
		}
		return false;
	}

}
