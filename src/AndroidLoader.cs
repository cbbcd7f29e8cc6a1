/*
 * Shows each texture in _splashTextures in turn, centered and fitted to the screen, fading in,
 * holding and fading out, then loads sceneName and deactivates its own object. Update counts _time
 * down through cycles of fadeTime*2+displayTime seconds and derives alpha from where _time sits in
 * the cycle. When a cycle ends, Update calls SetNextTexture. A mouse press only sets _clickFlag,
 * which Click acts on during the next Update to shorten the current cycle.
 */
using System;
using UnityEngine;

[Serializable]
public class AndroidLoader : MonoBehaviour
{
    public float displayTime;

    public float fadeTime;

    public float minFadeTime;

    public string sceneName;

    public Texture[] _splashTextures;

    private float _time;

    private int _currentTexture;

    private float _aspect;

    private bool _canShow;

    private bool _clickFlag;

    public AndroidLoader()
    {
        displayTime = 2;
        fadeTime = 1;
        minFadeTime = 0.5f;
        // -1 so that the first Update, where _time falls below 0, advances to index 0.
        _currentTexture = -1;
        _canShow = true;
    }

    public virtual void Update()
    {
        if (!_canShow) return;
        if (_clickFlag) Click();
        _time -= Time.deltaTime;
        InputUpdate(Time.deltaTime);
        if (!(_time > 0))
        {
            _time = fadeTime * 2 + displayTime;
            SetNextTexture();
        }
        // The default cycle is 4 s: as _time goes from 4 to 3, alpha rises from 0 to 0.5; from 3
        // to 1 it holds 0.5; from 1 to 0 it falls back to 0.
        if (!(_time <= fadeTime + displayTime)) guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.5f * (fadeTime * 2 + displayTime - _time) / fadeTime);
        else if (!(_time <= fadeTime)) guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.5f); else guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.5f * _time / fadeTime);
    }

    private void SetNextTexture()
    {
        _currentTexture = checked(_currentTexture + 1);
        if (_currentTexture >= _splashTextures.Length) LoadApplication();
        else
        {
            Texture tex = _splashTextures[_currentTexture];
            if (!tex)
            {
                // Null or destroyed entries are skipped by recursing to the next index; past the
                // last index the scene loads instead.
                SetNextTexture();
                return;
            }
            guiTexture.texture = tex;
            float texAspect = 1f * tex.width / tex.height;
            float w;
            float h;
            // Fit inside the screen: wider textures fill the width, taller ones the height,
            // keeping aspect.
            _aspect = 1f * Screen.width / Screen.height;
            if (texAspect >= _aspect)
            {
                w = Screen.width;
                // Example: with an 800x480 screen and a 1024x512 texture, aspect 2 >= 1.67, so
                // w=800 and h=400.
                h = 1f * Screen.width / tex.width * tex.height;
            }
            else
            {
                h = Screen.height;
                w = 1f * Screen.height / tex.height * tex.width;
            }
            guiTexture.pixelInset = new Rect(-w * 0.5f, -h * 0.5f, w, h);
            guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0);
        }
        _clickFlag = false;
    }

    private void LoadApplication()
    {
        Application.LoadLevel(sceneName);
        gameObject.active = false;
    }

    private void Click()
    {
        if (!(_time <= fadeTime * 2 + displayTime - minFadeTime)) return;
        if (!(_time <= fadeTime + displayTime))
        {
            // Mirrors _time into the fade-out at equal alpha: 3.2 (alpha 0.4) becomes 0.8 (alpha
            // 0.4). Clicks in the first minFadeTime of fade-in, or during fade-out, stay pending.
            _time = fadeTime * 2 + displayTime - _time;
            _clickFlag = false;
        }
        else if (!(_time <= fadeTime))
        {
            _time = fadeTime;
            _clickFlag = false;
        }
    }

    private void InputUpdate(float deltaTime)
    {
        if (Input.GetMouseButtonDown(0)) _clickFlag = true;
    }

    public virtual void Main()
    {
    }
}
