/*
 * Subclass of GUIAnim whose in, out and idle overrides all call the base method unchanged, passing
 * each delay through, so those animations behave as in GUIAnim. Only Anim_Start and Update have
 * empty bodies.
 */
using UnityEngine;

public class GEAnim : GUIAnim
{

	// Update is called once per frame
	void Update ()
	{
	
	}

    // Create your own Color FX then override these methods
    public override void Anim_Awake()
    {
        base.Anim_Awake();
    }
    /// <summary>
    /// The base Anim_Start is not called from here, so its start step doesn't run for this
    /// component.
    /// </summary>
    public override void Anim_Start()
    {
    }

    /// <summary>
    /// Init In Animations
    /// </summary>
    public override void Anim_In_Move()
    {
        base.Anim_In_Move();
    }
    public override void Anim_In_Rotate()
    {
        base.Anim_In_Rotate();
    }
    public override void Anim_In_Scale()
    {
        base.Anim_In_Scale();
    }
    public override void Anim_In_Fade()
    {
        base.Anim_In_Fade();
    }

    /// <summary>
    /// Init Out Animations
    /// </summary>
    public override void Anim_Out_Move()
    {
        base.Anim_Out_Move();
    }
    public override void Anim_Out_Rotate()
    {
        base.Anim_Out_Rotate();
    }
    public override void Anim_Out_Scale()
    {
        base.Anim_Out_Scale();
    }
    public override void Anim_Out_Fade()
    {
        base.Anim_Out_Fade();
    }

    /// <summary>
    /// Create your own idle loop FX then override these 4 methods
    /// </summary>
    public override void Anim_Idle_ScaleLoop(float delay)
    {
        base.Anim_Idle_ScaleLoop(delay);
    }
    public override void Anim_Idle_StopScaleLoop()
    {
        base.Anim_Idle_StopScaleLoop();
    }

    public override void Anim_Idle_FadeLoop(float delay)
    {
        base.Anim_Idle_FadeLoop(delay);
    }
    public override void Anim_Idle_StopFadeLoop()
    {
        base.Anim_Idle_StopFadeLoop();
    }
}
