/*
 * Provides search predicates over CaptureItem. Each class is built from a keyword and answers
 * Compare for one item. Text matches by case-insensitive substring, integers by equality, and
 * dates to the second or to the day. Keywords are parsed once in the constructor, and a keyword
 * that does not parse makes the integer and date searchers match nothing. The title and
 * modified-date searchers keep their base's matching and only change which value of the item is
 * read.
 */
using System;

namespace SatsuMemoLib {
	/// <summary>
	/// 付加情報の文字列がキーワードを含むか(大文字小文字を区別しない)。
	/// </summary>
	public class CSStrInfoSearcher {
		protected readonly string mInfoKey;
		protected readonly string mKeyword;

		public CSStrInfoSearcher(string inInfoKey, string inKeyword) {
			mInfoKey = inInfoKey;
			mKeyword = inKeyword;
		}

		public bool Compare(CaptureItem inItem) {
			// An empty keyword matches every item, since IndexOf of an empty string returns 0.
			return GetText(inItem).IndexOf(mKeyword, StringComparison.CurrentCultureIgnoreCase) >= 0;
		}

		protected virtual string GetText(CaptureItem inItem) {
			return Common.GetValueDef(inItem.Info, mInfoKey, string.Empty);
		}
	}

	/// <summary>
	/// タイトル(無ければフォルダ名)がキーワードを含むか。
	/// </summary>
	public class CSTitleSearcher : CSStrInfoSearcher {
		public CSTitleSearcher(string inKeyword) : base(CaptureItem.InfoKey.Title, inKeyword) {
		}

		protected override string GetText(CaptureItem inItem) {
			return inItem.Title;
		}
	}

	/// <summary>
	/// 付加情報の数値がキーワードの数値と等しいか。
	/// </summary>
	public class CSIntInfoSearcher {
		private readonly string mInfoKey;
		private readonly int mValue;
		private readonly bool mValid;

		public CSIntInfoSearcher(string inInfoKey, string inKeyword) {
			mInfoKey = inInfoKey;
			// mValid records whether the keyword parsed; a keyword such as abc leaves it false,
			// and Compare then returns false for every item.
			mValid = int.TryParse(inKeyword, out mValue);
		}

		public bool Compare(CaptureItem inItem) {
			int value;
			return mValid && int.TryParse(Common.GetValueDef(inItem.Info, mInfoKey, string.Empty), out value) && value == mValue;
		}
	}

	/// <summary>
	/// 付加情報の日時がキーワードの日時と等しいか。キーワードに時刻が無ければ同じ日か。
	/// </summary>
	public class CSDateInfoSearcher {
		private readonly string mInfoKey;
		private readonly DateTime mDate;
		private readonly bool mValid;
		private readonly bool mHasTime;

		public CSDateInfoSearcher(string inInfoKey, string inKeyword) {
			mInfoKey = inInfoKey;
			mValid = DateTime.TryParse(inKeyword, out mDate);
			// Any colon in the keyword marks it as holding a time, which makes Match compare down
			// to the second; without one, only the calendar day counts.
			mHasTime = inKeyword.Contains(":");
		}

		public virtual bool Compare(CaptureItem inItem) {
			DateTime date;
			return DateTime.TryParse(Common.GetValueDef(inItem.Info, mInfoKey, string.Empty), out date) && Match(date);
		}

		protected bool Match(DateTime inDate) {
			if (!mValid) {
				return false;
			}
			if (mHasTime) {
				// 秒まで比べる
				return inDate.AddTicks(-(inDate.Ticks % TimeSpan.TicksPerSecond)) == mDate;
			}
			return inDate.Date == mDate.Date;
		}
	}

	/// <summary>
	/// ファイルの更新日時がキーワードの日時(または日)と等しいか。
	/// </summary>
	public class CSModifiedSearcher : CSDateInfoSearcher {
		public CSModifiedSearcher(string inKeyword) : base(CaptureItem.SortKey.Modified, inKeyword) {
		}

		public override bool Compare(CaptureItem inItem) {
			// Reads the file modification time directly instead of parsing an info string, so it
			// works even when the item's info has no such entry.
			return Match(inItem.LastModified);
		}
	}
}
