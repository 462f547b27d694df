// Stand-in for the Daikon Forge GUI tweens: nothing is animated;
// TweenStarted fires on Play, TweenCompleted once Length seconds of real time have passed (a Once tween).
using UnityEngine;

public enum dfTweenLoopType { Once, PingPong }
public delegate void TweenNotification(dfTweenPlayableBase sender);

public abstract class dfTweenPlayableBase : MonoBehaviour
{
}

public abstract class dfTweenComponent<T> : dfTweenPlayableBase
{
	public dfTweenLoopType LoopType;
	public float Length = 1f;
	public bool AutoRun;
	public event TweenNotification TweenStarted, TweenCompleted;
	float m_End = -1f;

	void Start() { if (AutoRun) Play(); }
	void Update()
	{
		if (m_End < 0 || Time.realtimeSinceStartup < m_End - 1e-4f) return;
		m_End = -1f;
		if (TweenCompleted != null) TweenCompleted(this);
	}

	public void Play()
	{
		m_End = LoopType == dfTweenLoopType.Once ? Time.realtimeSinceStartup + Length : -1f;
		if (TweenStarted != null) TweenStarted(this);
	}
	public void Reset() { }
}

public class dfTweenVector2 : dfTweenComponent<Vector2> { }
public class dfTweenFloat : dfTweenComponent<float> { }
public class dfTweenColor32 : dfTweenComponent<Color32> { }

public class dfTweenGroup : dfTweenPlayableBase
{
	public void Stop() { }
}
