/*
 * Keeps, in static fields, a frames-per-second figure averaged over half-second windows. It also
 * keeps a per-frame delta taken from real time and scaled by the time scale read at start.
 */
using UnityEngine;

public class FPS : MonoBehaviour {
	
	public static float _updateInterval = 0.5f;
	private static float _accum = 0;
	private static int _frames = 0;
	private static float _timeleft, _fps;
    private float _timeAtLastFrame;
    private float _timeAtCurrentFrame;
    public static float deltaTime;

    private float _startTime;
    private float _timeScale = 10f;

    // Use this for initialization
	void Start () {
	    _timeScale = Time.timeScale;
	}
	
	// Update is called once per frame
	void Update () {
		CalcFPS();

        _timeAtCurrentFrame = Time.realtimeSinceStartup;
        deltaTime = (_timeAtCurrentFrame - _timeAtLastFrame) * _timeScale;
        _timeAtLastFrame = _timeAtCurrentFrame;
	}

    public static void CalcFPS()
    {
        // Each frame adds its time-scaled instant rate: 30 frames of 1/60 s at scale 1 add 1800
        // over 0.5 s, which gives 60. The window starts at zero, so the first call publishes a
        // single frame's rate.
        _timeleft -= Time.deltaTime;
        _accum += Time.timeScale/Time.deltaTime;
        _frames++;
		
		if(_timeleft <= 0.0f)
		{
			_fps = _accum/_frames;
			_timeleft = _updateInterval;
			_accum = 0.0f;
			_frames = 0;
		}
    }

    public static float GetFPS()
    {
        return _fps;
    }
}
