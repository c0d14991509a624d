// Replacement for DOTween (not the real package): the two tweens and the callback that
// TweenController calls. A tween moves its value linearly over the duration in game time,
// stepped each frame by a hidden runner object, and is dropped once its target is destroyed.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public class Tween
	{
		internal UnityEngine.Object target;
		internal float duration, elapsed;
		internal Action<float> apply;
		internal TweenCallback onComplete;

		public Tween OnComplete(TweenCallback action)
		{
			onComplete = action;
			return this;
		}
	}

	public static class ShortcutExtensions
	{
		public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
		{
			Vector3 from = target.localScale;
			return TweenRunner.Add(target, duration, t => target.localScale = from + (endValue - from) * t);
		}

		public static Tween DOFade(this Image target, float endValue, float duration)
		{
			float from = target.color.a;
			return TweenRunner.Add(target, duration, delegate (float t)
			{
				Color color = target.color;
				color.a = from + (endValue - from) * t;
				target.color = color;
			});
		}
	}

	internal class TweenRunner : MonoBehaviour
	{
		private static TweenRunner runner;
		private readonly List<Tween> tweens = new List<Tween>();

		internal static Tween Add(UnityEngine.Object target, float duration, Action<float> apply)
		{
			if (!runner)
			{
				GameObject g = new GameObject("[DOTween]");
				DontDestroyOnLoad(g);
				runner = g.AddComponent<TweenRunner>();
			}
			Tween tween = new Tween { target = target, duration = duration, apply = apply };
			runner.tweens.Add(tween);
			return tween;
		}

		private void Update()
		{
			foreach (Tween tween in tweens.ToArray())
			{
				if (!tween.target)
				{
					tweens.Remove(tween);
					continue;
				}
				tween.elapsed += Time.deltaTime;
				float t = tween.duration > 0 ? Math.Min(1, tween.elapsed / tween.duration) : 1;
				tween.apply(t);
				if (t >= 1)
				{
					tweens.Remove(tween);
					if (tween.onComplete != null)
					{
						tween.onComplete();
					}
				}
			}
		}
	}
}
