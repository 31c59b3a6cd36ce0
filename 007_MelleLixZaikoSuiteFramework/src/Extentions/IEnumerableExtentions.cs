/*
 * LINQ-style helpers: ForEach runs an action on each element, optionally with its zero-based
 * index, and returns the source for chaining. ToStringJoined joins the elements' ToString results.
 * MaxItem and MinItem return the first element whose selected key equals the largest or smallest
 * key.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelleLix.ZaikoSuite.Framework.Extentions
{
	public static class IEnumerableExtentions
	{
		public static IEnumerable<T> ForEach<T>(this IEnumerable<T> src, Action<T> action)
		{
			foreach (T item in src)
			{
				action(item);
			}
			return src;
		}

		public static IEnumerable<T> ForEach<T>(this IEnumerable<T> src, Action<T, int> action)
		{
			foreach (var r in src.Select((x, i) => new { Value = x, Index = i }))
			{
				action(r.Value, r.Index);
			}
			return src;
		}

		public static string ToStringJoined<T>(this IEnumerable<T> src, string separator = null)
		{
			return string.Join(separator, src.Select(s => s.ToString()));
		}

		public static T MaxItem<T, TComparable>(this IEnumerable<T> src, Func<T, TComparable> selector)
		{
			// The source is enumerated twice, once for Max and once to find a match; for keys [5,
			// 9, 9], the first 9 is returned.
			var max = src.Max(s => selector(s));
			return src.FirstOrDefault(s => selector(s).Equals(max));
		}

		public static T MinItem<T, TComparable>(this IEnumerable<T> src, Func<T, TComparable> selector)
		{
			var min = src.Min(s => selector(s));
			return src.FirstOrDefault(s => selector(s).Equals(min));
		}
	}

}
