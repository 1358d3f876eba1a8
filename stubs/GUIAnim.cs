// Stand-in for the GUIAnim component of a UI animation asset: nothing moves; each in, out and idle
// animation records its name in runningAnimation and writes one console line.
using UnityEngine;

public class GUIAnim : MonoBehaviour
{
	// The animation last started, e.g. "In Move" or "Idle FadeLoop"; empty after a Stop.
	public string runningAnimation = string.Empty;

	private void Awake()
	{
		Anim_Awake();
	}

	private void Start()
	{
		Anim_Start();
	}

	public virtual void Anim_Awake()
	{
	}

	public virtual void Anim_Start()
	{
	}

	public virtual void Anim_In_Move() { Run("In Move"); }
	public virtual void Anim_In_Rotate() { Run("In Rotate"); }
	public virtual void Anim_In_Scale() { Run("In Scale"); }
	public virtual void Anim_In_Fade() { Run("In Fade"); }

	public virtual void Anim_Out_Move() { Run("Out Move"); }
	public virtual void Anim_Out_Rotate() { Run("Out Rotate"); }
	public virtual void Anim_Out_Scale() { Run("Out Scale"); }
	public virtual void Anim_Out_Fade() { Run("Out Fade"); }

	public virtual void Anim_Idle_ScaleLoop(float delay)
	{
		runningAnimation = "Idle ScaleLoop";
		Debug.Log("GUIAnim: Idle ScaleLoop (delay " + delay + ")");
	}

	public virtual void Anim_Idle_StopScaleLoop()
	{
		runningAnimation = string.Empty;
		Debug.Log("GUIAnim: Idle StopScaleLoop");
	}

	public virtual void Anim_Idle_FadeLoop(float delay)
	{
		runningAnimation = "Idle FadeLoop";
		Debug.Log("GUIAnim: Idle FadeLoop (delay " + delay + ")");
	}

	public virtual void Anim_Idle_StopFadeLoop()
	{
		runningAnimation = string.Empty;
		Debug.Log("GUIAnim: Idle StopFadeLoop");
	}

	private void Run(string animation)
	{
		runningAnimation = animation;
		Debug.Log("GUIAnim: " + animation);
	}
}
