// Stand-in for the Daikon Forge GUI tweens: Play sets the end value at once (on the target member, if one is set);
// TweenStarted fires on Play, TweenCompleted once Length seconds of real time have passed (a Once tween).
using System.Collections.Generic;
using UnityEngine;

public enum dfTweenLoopType { Once, Loop, PingPong }
public delegate void TweenNotification(dfTweenPlayableBase sender);

public abstract class dfTweenPlayableBase : MonoBehaviour
{
	public abstract void Play();
	public abstract void Stop();
	public abstract void Reset();
}

public abstract class dfTweenComponent<T> : dfTweenPlayableBase
{
	public T StartValue, EndValue;
	public dfTweenLoopType LoopType;
	public float Length = 1f;
	public bool AutoRun;
	public Component Target { get; set; }
	public string TargetMember { get; set; }
	public event TweenNotification TweenStarted, TweenCompleted;
	float m_End = -1f;

	void Start() { if (AutoRun) Play(); }
	void Update()
	{
		if (m_End < 0 || Time.realtimeSinceStartup < m_End - 1e-4f) return;
		m_End = -1f;
		if (TweenCompleted != null) TweenCompleted(this);
	}

	public override void Play()
	{
		Set(EndValue);
		m_End = LoopType == dfTweenLoopType.Once ? Time.realtimeSinceStartup + Length : -1f;
		if (TweenStarted != null) TweenStarted(this);
	}
	public override void Stop() { m_End = -1f; }
	public override void Reset() { Set(StartValue); }

	void Set(T value)
	{
		if (Target == null || TargetMember == null) return;
		System.Reflection.PropertyInfo p = Target.GetType().GetProperty(TargetMember);
		if (p != null) p.SetValue(Target, value);
		else Target.GetType().GetField(TargetMember).SetValue(Target, value);
	}
}

public class dfTweenVector2 : dfTweenComponent<Vector2> { }
public class dfTweenFloat : dfTweenComponent<float> { }
public class dfTweenColor32 : dfTweenComponent<Color32> { }

public class dfTweenGroup : dfTweenPlayableBase
{
	public List<dfTweenPlayableBase> Tweens = new List<dfTweenPlayableBase>();

	public override void Play() { foreach (dfTweenPlayableBase t in Tweens) t.Play(); }
	public override void Stop() { foreach (dfTweenPlayableBase t in Tweens) t.Stop(); }
	public override void Reset() { foreach (dfTweenPlayableBase t in Tweens) t.Reset(); }
}
