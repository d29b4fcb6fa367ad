// Stand-in for the iTween tween library: MoveTo/RotateTo with time, x/y/z, easetype and oncomplete, run each frame on Time.deltaTime.
using UnityEngine;
using System.Collections;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutBack }

	public string type; // "move" (position) or "rotate" (eulerAngles), world space
	public float time = 1f;
	public EaseType easeType = EaseType.linear;
	public string oncomplete;
	float runningTime;
	Vector3 from, to, end;
	bool done;

	public static void MoveTo (GameObject target, Hashtable args)
	{
		Launch(target, "move", args);
	}

	public static void RotateTo (GameObject target, Hashtable args)
	{
		Launch(target, "rotate", args);
	}

	static void Launch (GameObject target, string type, Hashtable args)
	{
		// As in iTween, a new tween of a type replaces the one of that type running on the object.
		foreach (iTween old in target.GetComponentsInChildren<iTween>(true)) {
			if (old.gameObject == target && old.type == type && !old.done) {
				old.done = true;
				Destroy(old);
			}
		}
		iTween tween = target.AddComponent<iTween>();
		tween.type = type;
		if (args.Contains("time")) tween.time = System.Convert.ToSingle(args["time"]);
		if (args.Contains("easetype")) tween.easeType = (EaseType)args["easetype"];
		tween.oncomplete = args["oncomplete"] as string;
		tween.from = type == "move" ? target.transform.position : target.transform.eulerAngles;
		tween.end = tween.from;
		if (args.Contains("x")) tween.end.x = System.Convert.ToSingle(args["x"]);
		if (args.Contains("y")) tween.end.y = System.Convert.ToSingle(args["y"]);
		if (args.Contains("z")) tween.end.z = System.Convert.ToSingle(args["z"]);
		tween.to = tween.end;
		if (type == "rotate") {
			// Turns the short way round, as iTween does.
			tween.to = new Vector3(tween.from.x + Shortest(tween.from.x, tween.end.x), tween.from.y + Shortest(tween.from.y, tween.end.y), tween.from.z + Shortest(tween.from.z, tween.end.z));
		}
	}

	static float Shortest (float a, float b)
	{
		float d = (b - a) % 360f;
		if (d > 180f) d -= 360f;
		if (d < -180f) d += 360f;
		return d;
	}

	static float Ease (EaseType e, float t)
	{
		if (e == EaseType.easeOutBack) {
			t -= 1f;
			return t * t * (2.70158f * t + 1.70158f) + 1f;
		}
		return t;
	}

	void Update ()
	{
		if (done) return;
		runningTime += Time.deltaTime;
		if (runningTime < time) {
			Apply(from + (to - from) * Ease(easeType, runningTime / time));
			return;
		}
		done = true;
		Apply(end);
		if (oncomplete != null) SendMessage(oncomplete, SendMessageOptions.DontRequireReceiver);
		Destroy(this);
	}

	void Apply (Vector3 v)
	{
		if (type == "move") transform.position = v;
		else transform.eulerAngles = v;
	}
}
