// A small working replacement for the DOTween plug-in (not DOTween's code), written from the calls
// in src/: tweens of position, scale, rotation, alpha and colour that run over simulated time on
// the UnityEngine stand-in and call OnComplete once, unless they are killed first.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public enum Ease
	{
		Linear,
		OutQuad,
		InOutQuart,
		OutBack,
		OutBounce,
		OutElastic
	}

	public class Tweener
	{
		internal readonly UnityEngine.Object target;
		readonly float duration;
		readonly Func<Action<float>> begin;
		Action<float> apply;
		float elapsed;
		Ease ease = Ease.OutQuad;
		TweenCallback onComplete;

		internal Tweener(UnityEngine.Object target, float duration, Func<Action<float>> begin)
		{
			this.target = target;
			this.duration = duration;
			this.begin = begin;
			TweenDriver.Add(this);
		}

		public Tweener SetEase(Ease ease)
		{
			this.ease = ease;
			return this;
		}

		public Tweener OnComplete(TweenCallback action)
		{
			onComplete = action;
			return this;
		}

		// Takes the start value on the first update; false once the tween is over. A tween whose
		// target is destroyed is dropped without its callback.
		internal bool Update(float deltaTime)
		{
			if (target == null)
			{
				return false;
			}
			if (apply == null)
			{
				apply = begin();
			}
			elapsed += deltaTime;
			if (elapsed < duration)
			{
				apply(Evaluate(elapsed / duration));
				return true;
			}
			apply(1);
			onComplete?.Invoke();
			return false;
		}

		float Evaluate(float t)
		{
			switch (ease)
			{
				case Ease.Linear:
					return t;
				case Ease.InOutQuart:
					return t < 0.5f ? 8 * t * t * t * t : 1 - 8 * (float)Math.Pow(1 - t, 4);
				case Ease.OutBack:
					const float back = 1.70158f;
					return 1 + (back + 1) * (float)Math.Pow(t - 1, 3) + back * (float)Math.Pow(t - 1, 2);
				case Ease.OutBounce:
					if (t < 1 / 2.75f)
					{
						return 7.5625f * t * t;
					}
					if (t < 2 / 2.75f)
					{
						t -= 1.5f / 2.75f;
						return 7.5625f * t * t + 0.75f;
					}
					if (t < 2.5f / 2.75f)
					{
						t -= 2.25f / 2.75f;
						return 7.5625f * t * t + 0.9375f;
					}
					t -= 2.625f / 2.75f;
					return 7.5625f * t * t + 0.984375f;
				case Ease.OutElastic:
					return (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * (2 * Math.PI / 3)) + 1);
				default:
					return t * (2 - t);
			}
		}

		// Lands exactly on the end value.
		internal static float Lerp(float from, float to, float k)
		{
			return k == 1 ? to : from + (to - from) * k;
		}

		internal static Vector3 Lerp(Vector3 from, Vector3 to, float k)
		{
			return new Vector3(Lerp(from.x, to.x, k), Lerp(from.y, to.y, k), Lerp(from.z, to.z, k));
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return new Tweener(target, duration, () =>
			{
				Vector3 from = target.position;
				return k =>
				{
					Vector3 v = Tweener.Lerp(from, endValue, k);
					target.position = snapping ? new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z)) : v;
				};
			});
		}

		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			return new Tweener(target, duration, () =>
			{
				Vector3 from = target.localScale;
				return k => target.localScale = Tweener.Lerp(from, new Vector3(endValue, endValue, endValue), k);
			});
		}

		// Euler angles.
		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
		{
			return new Tweener(target, duration, () =>
			{
				Vector3 from = target.localRotation.eulerAngles;
				return k => target.localRotation = Quaternion.Euler(Tweener.Lerp(from, endValue, k));
			});
		}

		// The colour's alpha, on an Image or a Text.
		public static Tweener DOFade(this Graphic target, float endValue, float duration)
		{
			return new Tweener(target, duration, () =>
			{
				float from = target.color.a;
				return k => target.color = new Color(target.color.r, target.color.g, target.color.b, Tweener.Lerp(from, endValue, k));
			});
		}

		public static Tweener DOColor(this Image target, Color endValue, float duration)
		{
			return new Tweener(target, duration, () =>
			{
				Color from = target.color;
				return k => target.color = new Color(Tweener.Lerp(from.r, endValue.r, k), Tweener.Lerp(from.g, endValue.g, k), Tweener.Lerp(from.b, endValue.b, k), Tweener.Lerp(from.a, endValue.a, k));
			});
		}

		// Stops the target's tweens where they are, without their OnComplete; how many it stopped.
		public static int DOKill(this Component target)
		{
			return TweenDriver.Kill(target);
		}
	}

	// Advances every tween each frame, from a hidden object kept across scene loads.
	class TweenDriver : MonoBehaviour
	{
		static TweenDriver driver;
		static readonly List<Tweener> tweens = new List<Tweener>();

		internal static void Add(Tweener tween)
		{
			if (driver == null)
			{
				var go = new GameObject("[DOTween]");
				DontDestroyOnLoad(go);
				driver = go.AddComponent<TweenDriver>();
			}
			tweens.Add(tween);
		}

		internal static int Kill(UnityEngine.Object target)
		{
			return tweens.RemoveAll(tween => tween.target == target);
		}

		void Update()
		{
			foreach (Tweener tween in tweens.ToArray())
			{
				bool running = false;
				try
				{
					running = tween.Update(Time.deltaTime);
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}
				if (!running)
				{
					tweens.Remove(tween);
				}
			}
		}
	}
}
