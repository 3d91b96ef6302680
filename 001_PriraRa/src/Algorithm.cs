/*
 * Looks up an element of an array or list by a string key held in a public field, read by
 * reflection using the runtime type of the first element. Each overload takes an inclusive index
 * range. A range wider than BinarySearchPermissibleLength is halved recursively by comparing the
 * key with the middle element's field as parsed integers, so that range must be sorted ascending
 * by that numeric value. Narrower ranges are scanned linearly with exact string equality. If a
 * scan, or a final halving step, misses, the whole collection is scanned from index 0, and
 * default(T) is returned only when that also fails.
 */
using System;
using System.Collections.Generic;

namespace PriraRa
{
    /// <summary>
    /// Holds only static search helpers; no state is kept between calls.
    /// </summary>
    public class Algorithm
    {
        /// <summary>
        /// 二分搜尋法搜尋一個結構成員為陣列系列的陣列，搜尋結果回傳一個要搜尋的陣列型態
        /// </summary>
        /// <typeparam name="T">要搜尋的陣列型態</typeparam>
        /// <param name="Array">要搜尋的陣列</param>
        /// <param name="KeyID">要搜尋的KeyID資訊</param>
        /// <param name="SearchRangeStart">搜尋範圍的起始位置</param>
        /// <param name="SearchRangeEnd">搜尋範圍的結束位置</param>
        /// <param name="CompareFieldName">陣列結構中公開成員用來搜尋的名稱</param>
        /// <param name="BinarySearchPermissibleLength">搜尋範圍容許搜尋的最低長度，若搜尋範圍小於其設定的值時，由陣列頭開始搜尋到陣列末端</param>
        public static T BinarySearch<T>(T[] Array, string KeyID, int SearchRangeStart, int SearchRangeEnd, string CompareFieldName, int BinarySearchPermissibleLength = 8)
        {
            // An empty array returns default(T) before element 0 is read for its type, which would
            // otherwise throw.
            if (Array.Length == 0)
            {
                return default(T);
            }

            // Field lookups for every element use this type, so each element needs
            // CompareFieldName as a public field whose value casts to string.
            Type _SelectType = Array[0].GetType();

            // A reversed range is answered by scanning the whole array. On a miss, control falls
            // through: the negative width takes the linear branch, its loop runs zero times, and
            // the closing full scan runs again.
            if (SearchRangeStart > SearchRangeEnd)
            {
                for (int i = 0; i < Array.Length; i++)
                {
                    if ((string)_SelectType.GetField(CompareFieldName).GetValue(Array[i]) == KeyID)
                    {
                        return Array[i];
                    }
                }
            }

            // Width is end minus start, so with the default 8 a range such as 0..8 (nine elements)
            // is scanned here rather than halved. A miss falls through to the full scan below, not
            // straight to default(T).
            if ((SearchRangeEnd - SearchRangeStart) <= BinarySearchPermissibleLength)
            {
                for (int i = SearchRangeStart; i <= SearchRangeEnd; i++)
                {
                    if ((string)_SelectType.GetField(CompareFieldName).GetValue(Array[i]) == KeyID)
                    {
                        return Array[i];
                    }
                }
            }
            else
            {
                // The middle index is bumped to the next even index when odd. Start 0, end 19
                // gives 9, used as 10; start 0, end 20 gives 10, kept. With a non-negative
                // permissible length, the width here is at least 1, so the bumped index stays
                // within the range.
                int MedIndex = SearchRangeStart + (SearchRangeEnd - SearchRangeStart) / 2;

                if ((MedIndex % 2) != 0)
                {
                    MedIndex++;
                }

                // Halving compares parsed integers, so KeyID and the middle field must be decimal
                // Int32 text or Int32.Parse throws. The linear scans compare raw strings, so "07"
                // equals 7 here but not there.
                int KeyValue = Int32.Parse(KeyID);
                int MedValue = Int32.Parse((string)_SelectType.GetField(CompareFieldName).GetValue(Array[MedIndex]));

                // Each branch returns its result directly, so this block never reaches the full
                // scan below. Example: key 50, middle value 80 → search start..mid-1; middle value
                // 30 → mid+1..end.
                if (MedValue > KeyValue)
                {
                    return BinarySearch<T>(Array, KeyID, SearchRangeStart, (MedIndex - 1), CompareFieldName, BinarySearchPermissibleLength);
                }
                else if (MedValue < KeyValue)
                {
                    return BinarySearch<T>(Array, KeyID, (MedIndex + 1), SearchRangeEnd, CompareFieldName, BinarySearchPermissibleLength);
                }
                else
                {
                    return Array[MedIndex];
                }
            }

            // Scans the whole array from index 0, ignoring the requested range; reached only after
            // a linear scan finds nothing.
            for (int i = 0; i < Array.Length; i++)
            {
                if ((string)_SelectType.GetField(CompareFieldName).GetValue(Array[i]) == KeyID)
                {
                    return Array[i];
                }
            }

            // No element matched: null for reference types, zeroed fields for structs.
            return default(T);
        }

        /// <summary>
        /// 二分搜尋法搜尋一個結構成員為陣列系列的陣列，搜尋結果回傳一個要搜尋的陣列型態
        /// </summary>
        /// <typeparam name="T">要搜尋的陣列型態</typeparam>
        /// <param name="ListArray">要搜尋的陣列</param>
        /// <param name="KeyID">要搜尋的KeyID資訊</param>
        /// <param name="SearchRangeStart">搜尋範圍的起始位置</param>
        /// <param name="SearchRangeEnd">搜尋範圍的結束位置</param>
        /// <param name="CompareFieldName">陣列結構中公開成員用來搜尋的名稱</param>
        /// <param name="BinarySearchPermissibleLength">搜尋範圍容許搜尋的最低長度，若搜尋範圍小於其設定的值時，由陣列頭開始搜尋到陣列末端</param>
        public static T BinarySearch<T>(List<T> ListArray, string KeyID, int SearchRangeStart, int SearchRangeEnd, string CompareFieldName, int BinarySearchPermissibleLength = 8)
        {
            // Same steps as the array overload, over a List<T> using Count instead of Length.
            if (ListArray.Count == 0)
            {
                return default(T);
            }

            Type _SelectType = ListArray[0].GetType();

            // A reversed range scans the whole list, then on a miss falls through the empty linear
            // loop to the closing full scan.
            if (SearchRangeStart > SearchRangeEnd)
            {
                for (int i = 0; i < ListArray.Count; i++)
                {
                    if ((string)_SelectType.GetField(CompareFieldName).GetValue(ListArray[i]) == KeyID)
                    {
                        return ListArray[i];
                    }
                }
            }

            // With the default 8, ranges up to nine elements are scanned with string equality; a
            // miss continues to the full scan.
            if ((SearchRangeEnd - SearchRangeStart) <= BinarySearchPermissibleLength)
            {
                for (int i = SearchRangeStart; i <= SearchRangeEnd; i++)
                {
                    if ((string)_SelectType.GetField(CompareFieldName).GetValue(ListArray[i]) == KeyID)
                    {
                        return ListArray[i];
                    }
                }
            }
            else
            {
                // Odd middle indexes move up by one, e.g. range 3..14 gives 8, kept; range 0..17
                // gives 8, kept; range 0..19 gives 9, used as 10.
                int MedIndex = SearchRangeStart + (SearchRangeEnd - SearchRangeStart) / 2;

                if ((MedIndex % 2) != 0)
                {
                    MedIndex++;
                }

                // The list must be sorted ascending by the numeric value of the field across the
                // searched range for halving to find the key.
                int KeyValue = Int32.Parse(KeyID);
                int MedValue = Int32.Parse((string)_SelectType.GetField(CompareFieldName).GetValue(ListArray[MedIndex]));

                if (MedValue > KeyValue)
                {
                    return BinarySearch<T>(ListArray, KeyID, SearchRangeStart, (MedIndex - 1), CompareFieldName, BinarySearchPermissibleLength);
                }
                else if (MedValue < KeyValue)
                {
                    return BinarySearch<T>(ListArray, KeyID, (MedIndex + 1), SearchRangeEnd, CompareFieldName, BinarySearchPermissibleLength);
                }
                else
                {
                    return ListArray[MedIndex];
                }
            }

            // Fallback over the entire list, reached when the linear scan of the range misses.
            for (int i = 0; i < ListArray.Count; i++)
            {
                if ((string)_SelectType.GetField(CompareFieldName).GetValue(ListArray[i]) == KeyID)
                {
                    return ListArray[i];
                }
            }

            return default(T);
        }

        /// <summary>
        /// 二分搜尋法搜尋一個結構成員為陣列系列的陣列，搜尋結果回傳一個要搜尋的陣列型態
        /// </summary>
        /// <typeparam name="T">要搜尋的陣列型態</typeparam>
        /// <param name="Array">要搜尋的陣列</param>
        /// <param name="KeyID_1">要搜尋的1號KeyID資訊</param>
        /// <param name="KeyID_2">要搜尋的2號KeyID資訊</param>
        /// <param name="SearchRangeStart">搜尋範圍的起始位置</param>
        /// <param name="SearchRangeEnd">搜尋範圍的結束位置</param>
        /// <param name="CompareFieldName_1">陣列結構中公開成員用來搜尋的名稱(1號搜尋KeyID)</param>
        /// <param name="CompareFieldName_2">陣列結構中公開成員用來搜尋的名稱(2號搜尋KeyID)</param>
        /// <param name="BinarySearchPermissibleLength">搜尋範圍容許搜尋的最低長度，若搜尋範圍小於其設定的值時，由陣列頭開始搜尋到陣列末端</param>
        public static T BinarySearch<T>(T[] Array, string KeyID_1, string KeyID_2, int SearchRangeStart, int SearchRangeEnd, string CompareFieldName_1, string CompareFieldName_2, int BinarySearchPermissibleLength = 8)
        {
            // Same flow as the single-key array overload, but an element matches only when both
            // fields equal their keys.
            if (Array.Length == 0)
            {
                return default(T);
            }

            Type _SelectType = Array[0].GetType();

            // The reversed-range scan checks both fields; && skips reading field 2 when field 1
            // differs.
            if (SearchRangeStart > SearchRangeEnd)
            {
                for (int i = 0; i < Array.Length; i++)
                {
                    if (((string)_SelectType.GetField(CompareFieldName_1).GetValue(Array[i]) == KeyID_1) &&
                        ((string)_SelectType.GetField(CompareFieldName_2).GetValue(Array[i]) == KeyID_2))
                    {
                        return Array[i];
                    }
                }
            }

            if ((SearchRangeEnd - SearchRangeStart) <= BinarySearchPermissibleLength)
            {
                for (int i = SearchRangeStart; i <= SearchRangeEnd; i++)
                {
                    if (((string)_SelectType.GetField(CompareFieldName_1).GetValue(Array[i]) == KeyID_1) &&
                        ((string)_SelectType.GetField(CompareFieldName_2).GetValue(Array[i]) == KeyID_2))
                    {
                        return Array[i];
                    }
                }
            }
            else
            {
                // Only field 1 guides halving, so the array must be sorted by field 1's numeric
                // value; field 2 is only compared as a string.
                int MedIndex = SearchRangeStart + (SearchRangeEnd - SearchRangeStart) / 2;

                if ((MedIndex % 2) != 0)
                {
                    MedIndex++;
                }

                // Only KeyID_1 is parsed, so KeyID_2 need not be numeric.
                int KeyValue = Int32.Parse(KeyID_1);
                int MedValue = Int32.Parse((string)_SelectType.GetField(CompareFieldName_1).GetValue(Array[MedIndex]));

                if (MedValue > KeyValue)
                {
                    return BinarySearch<T>(Array, KeyID_1, KeyID_2, SearchRangeStart, (MedIndex - 1), CompareFieldName_1, CompareFieldName_2, BinarySearchPermissibleLength);
                }
                else if (MedValue < KeyValue)
                {
                    return BinarySearch<T>(Array, KeyID_1, KeyID_2, (MedIndex + 1), SearchRangeEnd, CompareFieldName_1, CompareFieldName_2, BinarySearchPermissibleLength);
                }
                else
                {
                    // If field 1 matches at the middle but field 2 does not, control leaves this
                    // block and reaches the full scan below. Other elements with the same field 1
                    // value may sit on either side of the middle.
                    if ((string)_SelectType.GetField(CompareFieldName_2).GetValue(Array[MedIndex]) == KeyID_2)
                    {
                        return Array[MedIndex];
                    }
                }
            }

            // Full-array fallback requiring both fields to match; reached after a linear miss or a
            // field-2 mismatch at the middle.
            for (int i = 0; i < Array.Length; i++)
            {
                if (((string)_SelectType.GetField(CompareFieldName_1).GetValue(Array[i]) == KeyID_1) &&
                    ((string)_SelectType.GetField(CompareFieldName_2).GetValue(Array[i]) == KeyID_2))
                {
                    return Array[i];
                }
            }

            return default(T);
        }

        /// <summary>
        /// 二分搜尋法搜尋一個結構成員為陣列系列的陣列，搜尋結果回傳一個要搜尋的陣列型態
        /// </summary>
        /// <typeparam name="T">要搜尋的陣列型態</typeparam>
        /// <param name="ListArray">要搜尋的陣列</param>
        /// <param name="KeyID">要搜尋的KeyID資訊</param>
        /// <param name="SearchRangeStart">搜尋範圍的起始位置</param>
        /// <param name="SearchRangeEnd">搜尋範圍的結束位置</param>
        /// <param name="CompareFieldName">陣列結構中公開成員用來搜尋的名稱</param>
        /// <param name="CompareParentFieldName">陣列結構中包含搜尋成員的公開成員名稱</param>
        /// <param name="BinarySearchPermissibleLength">搜尋範圍容許搜尋的最低長度，若搜尋範圍小於其設定的值時，由陣列頭開始搜尋到陣列末端</param>
        public static T BinarySearch<T>(List<T> ListArray, string KeyID, int SearchRangeStart, int SearchRangeEnd, string CompareFieldName, string CompareParentFieldName, int BinarySearchPermissibleLength = 8)
        {
            // Same flow as the single-key list overload, but the key lives one level down, in a
            // field of the object stored in CompareParentFieldName.
            if (ListArray.Count == 0)
            {
                return default(T);
            }

            // _Type, taken from element 0, reads the outer field. _ParentType is reset for each
            // element to that element's nested object type, so nested objects may differ in type
            // as long as each has CompareFieldName.
            Type _Type = ListArray[0].GetType();
            Type _ParentType = null;

            if (SearchRangeStart > SearchRangeEnd)
            {
                for (int i = 0; i < ListArray.Count; i++)
                {
                    // A null nested object makes GetType throw here; the nested field's value must
                    // cast to string.
                    _ParentType = _Type.GetField(CompareParentFieldName).GetValue(ListArray[i]).GetType();
                    if ((string)_ParentType.GetField(CompareFieldName).GetValue(_Type.GetField(CompareParentFieldName).GetValue(ListArray[i])) == KeyID)
                    {
                        return ListArray[i];
                    }
                }
            }

            if ((SearchRangeEnd - SearchRangeStart) <= BinarySearchPermissibleLength)
            {
                for (int i = SearchRangeStart; i <= SearchRangeEnd; i++)
                {
                    _ParentType = _Type.GetField(CompareParentFieldName).GetValue(ListArray[i]).GetType();
                    if ((string)_ParentType.GetField(CompareFieldName).GetValue(_Type.GetField(CompareParentFieldName).GetValue(ListArray[i])) == KeyID)
                    {
                        return ListArray[i];
                    }
                }
            }
            else
            {
                // Middle index with the same bump to an even index, e.g. range 0..19 gives 9, used
                // as 10.
                int MedIndex = SearchRangeStart + (SearchRangeEnd - SearchRangeStart) / 2;

                if ((MedIndex % 2) != 0)
                {
                    MedIndex++;
                }

                int KeyValue = Int32.Parse(KeyID);

                // Halving compares the nested field's parsed value, so the list must be sorted by
                // that nested numeric value.
                _ParentType = _Type.GetField(CompareParentFieldName).GetValue(ListArray[MedIndex]).GetType();
                int MedValue = Int32.Parse((string)_ParentType.GetField(CompareFieldName).GetValue(_Type.GetField(CompareParentFieldName).GetValue(ListArray[MedIndex])));

                if (MedValue > KeyValue)
                {
                    return BinarySearch<T>(ListArray, KeyID, SearchRangeStart, (MedIndex - 1), CompareFieldName , CompareParentFieldName , BinarySearchPermissibleLength);
                }
                else if (MedValue < KeyValue)
                {
                    return BinarySearch<T>(ListArray, KeyID, (MedIndex + 1), SearchRangeEnd, CompareFieldName, CompareParentFieldName, BinarySearchPermissibleLength);
                }
                else
                {
                    return ListArray[MedIndex];
                }
            }

            // Fallback over the entire list through the nested field, reached when the linear
            // range scan misses.
            for (int i = 0; i < ListArray.Count; i++)
            {
                _ParentType = _Type.GetField(CompareParentFieldName).GetValue(ListArray[i]).GetType();
                if ((string)_ParentType.GetField(CompareFieldName).GetValue(_Type.GetField(CompareParentFieldName).GetValue(ListArray[i])) == KeyID)
                {
                    return ListArray[i];
                }
            }

            return default(T);
        }
    }
}
