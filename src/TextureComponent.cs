using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// This is meant to handle all texture related features
/// </summary>
public class TextureComponent : MonoBehaviour {
    // class members
    public bool _enabled = true;			// if this is set off, the object will be disabled on startup
    public string _texture; 				// the name of the texture
    public bool _affectObjectPositionDependingOnResolution = true; 	// when any other resolution will be used, should this objects position be altered so the objects position relative to the screen remains the same?
    public bool _affectObjectScaleDependingOnResolution = true; 	// when any other resolution will be used, should this objects scale be altered so the objects scale relative to the screen remains the same?
    public bool allowColorAnimation;					// if this is set, the color of the texture may be animated by calling the method SetAlpha
    public float alpha;									// current alpha value of the texture (if allowed)
    private Transform myTransform; 						// cache the transform of the object this is attached to
    public float u1; public float v1;					// this is to offstage the UV coordinates of the texture. used in AnimationComponent and BarComponent
    public float u2 = 1; public float v2 = 1;
    public float uvWidth; public float uvHeight;		// the width and height in UV space. used in BarComponent to make the texture smaller
    
    private bool tempTextureLoaded;						// if we load a temporary texture
    private bool alphaAnimation;						// there is an alpha animation happening
    private float toAlphaValue;							// the alpha value we are animation the texture to
    private float fromAlphaValue;						// the alpha value we are animation the texture from
    private float alphaAnimSpeed;						// the speed of the alpha value		
    public bool changeColor;							// if this is set, the texture will be colorized with the selected color bellow
	public Color mainColor;								// the color to be change the texture into when bool is set

    public static TextureComponent instance;

    /// <summary>
    /// Each Awake overwrites the static, so with several TextureComponents in a scene instance
    /// holds whichever one woke last.
    /// </summary>
    void Awake() {
        instance = this;
    }

    void Start() {

        // The saved model choice swaps the walk texture path before anything loads, so the
        // substitution must stay ahead of Resources.Load below.
        if (PlayerPrefs.GetInt("galrafen_model") == 2 && _texture.Contains("Enemies/kolobok_01_walk"))
        {
            _texture = _texture.Replace("Enemies/kolobok_01_walk", "Enemies/kolobok_03_walk");
        }

        
		if (PlayerPrefs.GetInt("galrafen_model") == 1 && _texture.Contains("bg/backgrounds/location1")) {
			_texture = _texture.Replace("bg/backgrounds/location1", "bg/backgrounds/location5");
		}
		
	    print("iGUICode_MainMenuScene.backgound = "+iGUICode_MainMenuScene.backgound);
        // Background 1 redirects every path under bg/backgrounds to bg/backgrounds1; a path
        // already under bg/backgrounds1 stays.
        if (iGUICode_MainMenuScene.backgound == 1 && _texture.Contains("bg/backgrounds/"))
        {
            _texture = _texture.Replace("bg/backgrounds/", "bg/backgrounds1/");
        }

        
		// Background 0 maps a bg/backgrounds1 path back to the plain folder, so either background
		// value ends on one folder.
		if (iGUICode_MainMenuScene.backgound == 0 && _texture.Contains("bg/backgrounds1")) {
			_texture = _texture.Replace("bg/backgrounds1", "bg/backgrounds");
		}

        myTransform = transform;
        
        if (myTransform.GetComponent<TextMesh>() != null)
        {
            if (changeColor)
            {
                renderer.material.color = mainColor;
            }
            else
            {
                renderer.material.color = Color.white;
            }
        }
        // Text meshes keep their own material; only non-text objects with a texture name get a
        // generated material.
        if (myTransform.GetComponent<TextMesh>() == null && _texture != string.Empty)
        {
            if (!allowColorAnimation)
            {
                renderer.material = new Material("Shader \"Alpha Blended\" {" +
                    "Properties {\n" +
                    "	_MainTex (\"Particle Texture\", 2D) = \"white\" { }\n" +
                    "}\n" +
                    "\n" +
                    "Category {\n" +
                    "	Tags { \"Queue\"=\"Transparent\" \"IgnoreProjector\"=\"True\" \"RenderType\"=\"Transparent\" }\n" +
                    "	Blend SrcAlpha OneMinusSrcAlpha\n" +
                    "	Cull Off Lighting Off ZWrite Off Fog { Color (0,0,0,0) }\n" +
                    "	BindChannels {	\n" +
                    "		Bind \"Color\", color\n" +
                    "		Bind \"Vertex\", vertex\n" +
                    "		Bind \"TexCoord\", texcoord	}\n" +
                    "\n" +
                    "	SubShader {\n" +
                    "		Pass {\n" +
                    "			SetTexture [_MainTex] {\n" +
                    "				combine texture * primary\n" +
                    "			}\n" +
                    "		}\n" +
                    "	}\n" +
                    "}\n" +
                    "}");
            }
            else
            {
                // The tinted variant exposes _TintColor, which SetAlpha writes; without
                // allowColorAnimation the material has no such property and alpha changes have no
                // visible effect.
                renderer.material = new Material("Shader \"Additive Culled\" { " +
                    "Properties {\n" +
                    "	_TintColor (\"Tint Color\", Color) = (0.5,0.5,0.5,0.5)\n" +
                    "	_MainTex (\"Particle Texture\", 2D) = \"white\" { }} Category {\n" +
                    "	Tags {\"Queue\"=\"Transparent\" \"IgnoreProjector\"=\"True\" \"RenderType\"=\"Transparent\" }\n" +
                    "	Blend SrcAlpha One " +
                    "	AlphaTest Greater .01\n" +
                    "	ColorMask RGB Cull Back Lighting Off ZWrite Off Fog { Mode Off } BindChannels {	\n" +
                    "		Bind \"Color\", color " +
                    "		Bind \"Vertex\", vertex\n" +
                    "		Bind \"TexCoord\", texcoord	" +
                    "	}\n" +
                    "		SubShader {\n" +
                    "		Pass {\n" +
                    "			SetTexture [_MainTex] {\n" +
                    "				constantColor [_TintColor]\n" +
                    "				combine constant * primary\n" +
                    "			}\n" +
                    "			SetTexture [_MainTex] {\n" +
                    "				combine texture * previous DOUBLE }\n" +
                    "		}" +
                    "} SubShader {Pass {SetTexture [_MainTex] {combine texture * primary}}}}}"
                                       );

                renderer.material.SetColor("_TintColor", new Color(1, 1, 1, alpha));
            }

            // "_dummy" builds the material but skips loading, leaving the texture to be set later
            // through ChangeTexture.
            if (_texture != "_dummy")
                renderer.material.mainTexture = (Texture)Resources.Load(_texture);
        }
        // Position is scaled by world size over development size, e.g. x 100 with development
        // width 800 and world width 1600 becomes 200. This runs once in Start, so calling it again
        // would scale twice.
        if (_affectObjectPositionDependingOnResolution)
        {
            // we calculate a simple proportion to change the object position depending on the resolution
            myTransform.localPosition = new Vector3((myTransform.localPosition.x / ResolutionAdjuster._instance._developmentWidth) * ResolutionAdjuster._instance._worldWidth,
                                                    (myTransform.localPosition.y / ResolutionAdjuster._instance._developmentHeight) * ResolutionAdjuster._instance._worldHeight,
                                                    myTransform.localPosition.z);
        }
        if (_affectObjectScaleDependingOnResolution)
        {
            // Scale uses the same proportion per axis; z is left alone.
            myTransform.localScale = new Vector3((myTransform.localScale.x / ResolutionAdjuster._instance._developmentWidth) * ResolutionAdjuster._instance._worldWidth,
                                                (myTransform.localScale.y / ResolutionAdjuster._instance._developmentHeight) * ResolutionAdjuster._instance._worldHeight,
                                                myTransform.localScale.z);
        }
        // Objects with an AnimationComponent manage their own UV region, so the initial UV setup
        // is skipped for them.
        if (myTransform.GetComponent<AnimationComponent>() == null && _texture != string.Empty)
        {
            // UV width and height come from the corner pair, e.g. u1 0.25, u2 0.75 gives width
            // 0.5.
            uvWidth = u2 - u1;
            uvHeight = v2 - v1;
            renderer.material.mainTextureScale = new Vector2(uvWidth, uvHeight);
            // The offset uses 1 - v2 because v is measured from the top while texture offset is
            // from the bottom; v1 0, v2 0.5 gives offset y 0.5.
            renderer.material.mainTextureOffset = new Vector2(u1, 1 - v2);

        }

        // Disabling comes last so the texture, position and UVs are already set up if Enable is
        // called later.
        if (!_enabled)
            Disable();
    }

    void Update() {
        if (allowColorAnimation)
        {
            if (alphaAnimation)
            {
                // lerp the alpha value slowly
                SetAlpha(alpha + (toAlphaValue - fromAlphaValue) * (Time.deltaTime / alphaAnimSpeed));
                // Direction decides which comparison ends the animation; when from and to are
                // equal the else branch ends it on the first frame.
                if (toAlphaValue - fromAlphaValue > 0)
                {
                    if (alpha >= toAlphaValue)
                    {
                        SetAlpha(toAlphaValue);
                        alphaAnimation = false;
                    }
                }
                else
                {
                    if (alpha <= toAlphaValue)
                    {
                        SetAlpha(toAlphaValue);
                        alphaAnimation = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// call to change the texture
    /// </summary>
    /// <param name="_tex">
    /// A <see cref="System.String"/>
    /// </param>
    public void ChangeTexture(string _tex)
    {
        // Asking for the current name does nothing, so UV fields changed since are not reapplied
        // here.
        if (_texture != _tex)
        {
            _texture = _tex;
            // set new texture
            renderer.material.mainTexture = (Texture)Resources.Load(_tex);
            // there is no need to worry weird changes
            uvWidth = u2 - u1;
            uvHeight = v2 - v1;
            renderer.material.mainTextureScale = new Vector2(uvWidth, uvHeight);
            renderer.material.mainTextureOffset = new Vector2(u1, 1 - v2);
        }
    }

    /// <summary>
    /// change the texture while setting up new UV coords!
    /// </summary>
    /// <param name="_tex">
    /// A <see cref="System.String"/>
    /// </param>
    public void ChangeTexture(string _tex, float _u1, float _v1, float _u2, float _v2)
    {
        // The new UVs are applied only when the name changes; with the same name they are ignored,
        // unlike ChangeUV.
        if (_texture != _tex)
        {
            _texture = _tex;
            // set new texture
            renderer.material.mainTexture = (Texture)Resources.Load(_tex);
            // set up new uvs
            u1 = _u1;
            u2 = _u2;
            v1 = _v1;
            v2 = _v2;
            uvWidth = u2 - u1;
            uvHeight = v2 - v1;
            renderer.material.mainTextureScale = new Vector2(uvWidth, uvHeight);
            renderer.material.mainTextureOffset = new Vector2(u1, 1 - v2);
        }

    }

    /// <summary>
    /// change the texture to the given one, keeping the current UV coords
    /// </summary>
    /// <param name="_tex">
    /// A <see cref="Texture2D"/>
    /// </param>
    public void ChangeTexture(Texture2D _tex)
    {
        // This overload does not update _texture, so LoadOriginalTexture after it reloads the
        // stored name only if tempTextureLoaded is set or no texture is present.
        renderer.material.mainTexture = _tex;
        // there is no need to worry weird changes
        uvWidth = u2 - u1;
        uvHeight = v2 - v1;
        renderer.material.mainTextureScale = new Vector2(uvWidth, uvHeight);
        renderer.material.mainTextureOffset = new Vector2(u1, 1 - v2);
    }
    /// <summary>
    /// changes the texture temporary without changing the original variable.
    /// the original texture can be restored using LoadOriginalTexture call
    /// /// </summary>
    /// <param name="_path">
    /// A <see cref="System.String"/>
    /// </param>
    /// <param name="_name">
    /// A <see cref="System.String"/>
    /// </param>
    public void ChangeTemporaryTexture(string _path, string _name)
    {
        // Names are compared case-insensitively with the loaded texture's name; with no main
        // texture the swap always happens.
        if (renderer.material.mainTexture == null || renderer.material.mainTexture.name.ToLower() != _name.ToLower())
            if (_name != string.Empty)
            {
                // An empty path loads the name alone; otherwise path and name are joined with
                // "/".
                renderer.material.mainTexture = (Texture)Resources.Load(_path == string.Empty ? _name : (_path + "/" + _name));
                tempTextureLoaded = true;
            }
    }
    /// <summary>
    /// changes the texture and sets new UV coords temporary without changing the original variable.
    /// the original texture can be restored using LoadOriginalTexture call
    /// /// </summary>
    /// <param name="_path">
    /// A <see cref="System.String"/>
    /// </param>
    /// <param name="_name">
    /// A <see cref="System.String"/>
    /// </param>
    public void ChangeTemporaryTexture(string _path, string _name, float _u1, float _v1, float _u2, float _v2)
    {
        if (renderer.material.mainTexture == null || renderer.material.mainTexture.name.ToLower() != _name.ToLower())
            if (_name != string.Empty)
            {
                renderer.material.mainTexture = (Texture)Resources.Load(_path == string.Empty ? _name : (_path + "/" + _name));
                u1 = _u1;
                u2 = _u2;
                v1 = _v1;
                v2 = _v2;
                uvWidth = u2 - u1;
                uvHeight = v2 - v1;
                renderer.material.mainTextureScale = new Vector2(uvWidth, uvHeight);
                renderer.material.mainTextureOffset = new Vector2(u1, 1 - v2);
                tempTextureLoaded = true;
            }
    }
    /// <summary>
    /// changes the texture temporary without changing the original variable.
    /// the original texture can be restored using LoadOriginalTexture call
    /// /// </summary>
    /// <param name="_name">
    /// A <see cref="System.String"/>
    /// </param>
    public void ChangeTemporaryTexture(string _name)
    {
        if (renderer.material.mainTexture == null || renderer.material.mainTexture.name.ToLower() != _name.ToLower())
            if (_name != string.Empty)
            {
                renderer.material.mainTexture = (Texture)Resources.Load(_name);
                tempTextureLoaded = true;
            }
    }

    /// <summary>
    /// Loads the original texture specified in the variable. Also loads a new one if there is no initial texture
    /// </summary>
    public void LoadOriginalTexture()
    {
        if (_texture == string.Empty)
        {
            return;
        }

        // A temporary swap or a texture cleared in OnDisable triggers a reload; tempTextureLoaded
        // is never reset, so once set every later call reloads.
        if (renderer.material.mainTexture == null || tempTextureLoaded)
            // load a texture if there is no loaded texture
            renderer.material.mainTexture = (Texture)Resources.Load(_texture);
    }

    /// <summary>
    /// Changes the uv cordinates of the texture. Also recalculates the width and height of the uv
    /// </summary>
    /// <param name="_u1">
    /// A <see cref="System.Single"/>
    /// </param>
    /// <param name="_v1">
    /// A <see cref="System.Single"/>
    /// </param>
    /// <param name="_u2">
    /// A <see cref="System.Single"/>
    /// </param>
    /// <param name="_v2">
    /// A <see cref="System.Single"/>
    /// </param>
    public void ChangeUV(float _u1, float _v1, float _u2, float _v2)
    {
        u1 = _u1;
        u2 = _u2;
        v1 = _v1;
        v2 = _v2;
        uvWidth = u2 - u1;
        uvHeight = v2 - v1;
        renderer.material.mainTextureScale = new Vector2(uvWidth, uvHeight);
        renderer.material.mainTextureOffset = new Vector2(u1, 1 - v2);
    }

    public void ChangeUV(float _u2, float _v2)
    {
        // This keeps the current UV width and height and moves the window so its far corner sits
        // at (_u2, _v2); with width 0.25 and _u2 1, u1 becomes 0.75.
        u1 = _u2 - uvWidth;
        v1 = _v2 - uvHeight;
        u2 = _u2;
        v2 = _v2;
        renderer.material.mainTextureScale = new Vector2(uvWidth, uvHeight);
        renderer.material.mainTextureOffset = new Vector2(u1, 1 - v2);
    }

    /// <summary>
    /// change the alpha of this texture
    /// </summary>
    public void SetAlpha(float _alpha)
    {
        alpha = _alpha;
        renderer.material.SetColor("_TintColor", new Color(1, 1, 1, alpha));
    }

    /// <summary>
    /// animate the alpha of the texture to a certain value
    /// </summary>
    /// <param name="_targetAlpha">
    /// A <see cref="System.Single"/>
    /// </param>
    /// <param name="speed">
    /// A <see cref="System.Single"/>
    /// </param>
    public void AnimateAlphaTo(float _targetAlpha, float speed)
    {
        fromAlphaValue = alpha;
        toAlphaValue = _targetAlpha;
        alphaAnimSpeed = speed;
        alphaAnimation = true;
    }

    public void Disable()
    {
        renderer.enabled = false;
        _enabled = false;
    }

    public void Enable()
    {
        renderer.enabled = true;
        _enabled = true;
    }

    /// <summary>
    /// when texture gets disabled, we load the null texture to save memory
    /// </summary>
    void OnDisable()
    {
        if (_texture != string.Empty)
        {
            // Clearing the reference lets the texture be unloaded while hidden; OnEnable restores
            // it via LoadOriginalTexture.
            renderer.material.mainTexture = null;
        }
    }

    void OnEnable()
    {
        LoadOriginalTexture();
    }

}
