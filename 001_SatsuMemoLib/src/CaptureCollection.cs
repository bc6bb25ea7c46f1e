/*
 * Keeps the list of captures found as subfolders of RootFolder. Reload rebuilds the list and
 * reuses existing CaptureItem instances, matched by folder path. It then trims the list against
 * AutoDeleteLimit and orders it by SortKey and Ascending. Indexing, Length and enumeration all
 * read the same mItems list: Reload replaces it, and AutoDelete and Sort then change it in place.
 * Changing SortKey or Ascending has no effect until Sort or Reload runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace SatsuMemoLib {
	/// <summary>
	/// 保存フォルダにあるキャプチャの一覧。サブフォルダのうち CaptureItem.IsValidFolder を
	/// 満たすものが一つのキャプチャ。
	/// </summary>
	public class CaptureCollection : IEnumerable<CaptureItem> {
		/// <summary>
		/// Replaced by a new list on each Reload, so an enumerator taken before a Reload keeps
		/// walking the old list.
		/// </summary>
		private List<CaptureItem> mItems = new List<CaptureItem>();

		public string RootFolder { get; set; } = string.Empty;

		// CaptureItem.InfoKey か CaptureItem.SortKey の名前
		public string SortKey { get; set; } = CaptureItem.InfoKey.Date;

		public bool Ascending { get; set; } = true;

		// 自動削除の上限(MB)。0 以下なら削除しない
		public int AutoDeleteLimit { get; set; }

		public int Length {
			get { return mItems.Count; }
		}

		public CaptureItem this[int inIndex] {
			get { return mItems[inIndex]; }
		}

		public bool IsValidIndex(int inIndex) {
			return 0 <= inIndex && inIndex < mItems.Count;
		}

		/// <summary>
		/// 保存フォルダを読み直す。前からあるキャプチャは同じインスタンスを使い続ける。読んだ後に
		/// 自動削除してから並べ替える。
		/// </summary>
		public void Reload() {
			Dictionary<string, CaptureItem> known = new Dictionary<string, CaptureItem>();
			// Maps each current folder path to its item, so a folder seen again gets back the same
			// instance.
			mItems.ForEach(delegate(CaptureItem item) { known[item.Folder] = item; });
			List<CaptureItem> items = new List<CaptureItem>();
			if (Directory.Exists(RootFolder)) {
				foreach (string folder in Directory.GetDirectories(RootFolder)) {
					if (CaptureItem.IsValidFolder(folder)) {
						CaptureItem item;
						// Only folders not seen before get a new CaptureItem; folders that have
						// vanished are dropped along with their items.
						if (!known.TryGetValue(folder, out item)) {
							item = new CaptureItem();
							item.Folder = folder;
						}
						items.Add(item);
					}
				}
			}
			mItems = items;
			// AutoDelete picks what to delete from its own date-ordered copy, so it does not
			// depend on the order Sort produces afterwards.
			AutoDelete();
			Sort();
		}

		/// <summary>
		/// 使用量が上限を超えている間、ロックされていないキャプチャを古い順に削除する。
		/// </summary>
		private void AutoDelete() {
			if (AutoDeleteLimit <= 0) {
				return;
			}
			// Converts megabytes to bytes in long: a limit of 100 gives 104857600, and the 1024L
			// keeps the product from overflowing int.
			long limit = AutoDeleteLimit * 1024L * 1024L;
			long total = 0;
			mItems.ForEach(delegate(CaptureItem item) { total += item.UsedSize; });
			// Locked items count toward the total but are never deleted, so the total can stay
			// above the limit when only locked items remain.
			List<CaptureItem> deletable = mItems.FindAll(delegate(CaptureItem item) { return !item.Locked; });
			deletable.Sort(delegate(CaptureItem a, CaptureItem b) { return a.CaptureDate.CompareTo(b.CaptureDate); });
			foreach (CaptureItem item in deletable) {
				// Stops as soon as the remaining total fits. For example, with a 10 MB limit, a 14
				// MB total and oldest items of 3 MB and 2 MB, both are deleted, leaving 9 MB.
				if (total <= limit) {
					break;
				}
				total -= item.UsedSize;
				item.DeleteFiles();
				mItems.Remove(item);
			}
		}

		/// <summary>
		/// 幅と高さは数値、撮影日時と更新日時は日時、それ以外は文字列として並べる。
		/// </summary>
		public void Sort() {
			string key = SortKey;
			Comparison<CaptureItem> compare;
			// Width and height are parsed as integers, so 100 sorts after 20 as a number would;
			// values that do not parse count as 0 via IntInfo.
			if (key == CaptureItem.InfoKey.Width || key == CaptureItem.InfoKey.Height) {
				compare = delegate(CaptureItem a, CaptureItem b) { return IntInfo(a, key).CompareTo(IntInfo(b, key)); };
			} else if (key == CaptureItem.InfoKey.Date) {
				compare = delegate(CaptureItem a, CaptureItem b) { return a.CaptureDate.CompareTo(b.CaptureDate); };
			} else if (key == CaptureItem.SortKey.Modified) {
				compare = delegate(CaptureItem a, CaptureItem b) { return a.LastModified.CompareTo(b.LastModified); };
			} else if (key == CaptureItem.InfoKey.Title) {
				compare = delegate(CaptureItem a, CaptureItem b) { return string.Compare(a.Title, b.Title, StringComparison.CurrentCulture); };
			} else {
				// Any other key compares the raw info strings, with a missing entry read as the
				// empty string.
				compare = delegate(CaptureItem a, CaptureItem b) {
					return string.Compare(Common.GetValueDef(a.Info, key, string.Empty), Common.GetValueDef(b.Info, key, string.Empty), StringComparison.CurrentCulture);
				};
			}
			if (Ascending) {
				mItems.Sort(compare);
			} else {
				// Descending order swaps the arguments of the same comparison rather than sorting
				// and then reversing.
				mItems.Sort(delegate(CaptureItem a, CaptureItem b) { return compare(b, a); });
			}
		}

		private static int IntInfo(CaptureItem inItem, string inKey) {
			int result;
			// The TryParse result is ignored: on failure result is left at 0, so missing or
			// non-numeric info sorts as 0.
			int.TryParse(Common.GetValueDef(inItem.Info, inKey, string.Empty), out result);
			return result;
		}

		public IEnumerator<CaptureItem> GetEnumerator() {
			return mItems.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}
	}
}
