// Stand-in for the tween components TweenRotation and TweenPosition (not served by any registry): while
// enabled, each loops its object's local rotation (Euler) or local position from `from` to `to` over
// `duration` seconds. The scripts only switch them on and off.
using UnityEngine;

public abstract class LoopTween : MonoBehaviour
{
	public Vector3 from, to;
	public float duration = 1f;
	float factor;

	void Update()
	{
		factor = (factor + Time.deltaTime / duration) % 1f;
		Apply(Vector3.Lerp(from, to, factor));
	}

	protected abstract void Apply(Vector3 value);
}

public class TweenRotation : LoopTween
{
	protected override void Apply(Vector3 value) => transform.localRotation = Quaternion.Euler(value);
}

public class TweenPosition : LoopTween
{
	protected override void Apply(Vector3 value) => transform.localPosition = value;
}
