// Stand-in for DOTween (DG.Tweening), the tweening library: a small working tweener with just the
// calls that the game's scripts make. Tweens advance each frame through a kept updater object.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public enum Ease { Unset, Linear }
	public enum LoopType { Restart, Yoyo }
	public enum LogBehaviour { ErrorsOnly }

	public class Tween
	{
		internal Action<float> apply;
		internal UnityEngine.Object target;
		internal float duration, elapsed;
		internal Ease ease;
		internal int loops = 1;
		internal LoopType loopType;
		internal bool unscaled;

		// False once the tween is done, or its target is gone.
		internal bool Advance(float dt)
		{
			if ((object)target != null && target == null)
				return false;
			elapsed += dt;
			int loop = duration > 0f ? (int)(elapsed / duration) : int.MaxValue;
			bool done = loops >= 0 && loop >= loops;
			float t = done ? 1f : elapsed / duration - loop;
			if (loopType == LoopType.Yoyo && (done ? loops % 2 == 0 : loop % 2 == 1))
				t = 1f - t;
			apply(Evaluate(t));
			return !done;
		}

		float Evaluate(float t)
		{
			switch (ease)
			{
				case Ease.Linear: return t;
				default: return t * (2f - t); // OutQuad, the default ease
			}
		}
	}

	public class Tweener : Tween { }

	public class DOTweenUpdater : MonoBehaviour
	{
		internal readonly List<Tween> tweens = new List<Tween>();

		void Update()
		{
			foreach (var t in tweens.ToArray())
				if (!t.Advance(t.unscaled ? Time.unscaledDeltaTime : Time.deltaTime))
					tweens.Remove(t);
		}
	}

	public static class DOTween
	{
		static DOTweenUpdater updater;

		public static void Init(bool recycleAllByDefault = false, bool useSafeMode = true, LogBehaviour logBehaviour = LogBehaviour.ErrorsOnly)
		{
			if (updater == null)
			{
				var go = new GameObject("[DOTween]");
				UnityEngine.Object.DontDestroyOnLoad(go);
				updater = go.AddComponent<DOTweenUpdater>();
			}
		}

		internal static Tweener Play(Action<float> apply, float duration, UnityEngine.Object target)
		{
			Init();
			var t = new Tweener { apply = apply, duration = duration, target = target };
			updater.tweens.Add(t);
			return t;
		}

		public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration)
		{
			float from = getter();
			return Play(x => setter(from + (endValue - from) * x), duration, null);
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOColor(this Material target, Color endValue, float duration)
		{
			Color from = target.color;
			return DOTween.Play(x => target.color = Color.Lerp(from, endValue, x), duration, target);
		}

		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			Vector3 from = target.localScale;
			return DOTween.Play(x => target.localScale = Vector3.Lerp(from, Vector3.one * endValue, x), duration, target);
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
		// -1 loops forever.
		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loops = loops; t.loopType = loopType; return t; }
		// True runs on unscaled time, so the tween goes on while the game is paused.
		public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.unscaled = isIndependentUpdate; return t; }
	}
}
