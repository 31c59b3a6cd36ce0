/*
 * Base type for codes whose identity is the CodeValue string. Equality, hashing, ordering and
 * ToString all treat a null value as an empty string. Strings convert implicitly, so a code can be
 * compared directly with text. The constructors only store the value and do not call Validate, so
 * a code can hold an invalid value until Validate is run.
 */
using System;

namespace MelleLix.ZaikoSuite.DataModel.Code
{
    /// <summary>
    /// コードの基底クラス<br />
    /// 倉庫コード・品目バーコード・伝票番号などのコード値を保持します。
    /// コード同士、またはコードと文字列はコード値で比較されます。
    /// </summary>
    public class Code : IComparable
    {
        /// <summary>
        /// コード値の最大長
        /// </summary>
        private const int MAX_LENGTH = 50;

        /// <summary>
        /// コード値を取得、または設定します。
        /// </summary>
        public string CodeValue { get; set; }

        /// <summary>
        /// 空のコードで初期化します。
        /// </summary>
        public Code()
        {
            CodeValue = "";
        }

        /// <summary>
        /// 指定したコード値で初期化します。
        /// </summary>
        /// <param name="codeValue">コード値</param>
        public Code(string codeValue)
        {
            CodeValue = codeValue;
        }

        /// <summary>
        /// コード値が正しいか検証します。正しくない場合は例外を送出します。
        /// </summary>
        /// <exception cref="ArgumentException">コード値が空、長すぎる、または制御文字を含む場合</exception>
        public void Validate()
        {
            // The checks run in order: null or empty, then a length over 50, then any control
            // character; a 51-character code fails on length.
            if (string.IsNullOrEmpty(CodeValue))
                throw new ArgumentException("コードが指定されていません。");
            if (CodeValue.Length > MAX_LENGTH)
                throw new ArgumentException($"コードは{MAX_LENGTH}文字以内で指定してください。：{CodeValue}");
            foreach (char c in CodeValue)
            {
                if (char.IsControl(c))
                    throw new ArgumentException($"コードに使用できない文字が含まれています。：{CodeValue}");
            }
        }

        /// <summary>
        /// コード値で大小を比較します。
        /// </summary>
        /// <param name="obj">比較するコード、または文字列</param>
        /// <returns>このコードが小さければ負、等しければ0、大きければ正</returns>
        public int CompareTo(object obj)
        {
            // A Code argument supplies its value and a string is used as it is; anything else,
            // including null, counts as empty. Ordinal order compares char values, so "A10" sorts
            // before "A9".
            string other = obj is Code code ? code.CodeValue : obj as string;
            return string.CompareOrdinal(CodeValue ?? "", other ?? "");
        }

        /// <summary>
        /// コード値を返します。
        /// </summary>
        public override string ToString()
        {
            return CodeValue ?? "";
        }

        /// <summary>
        /// コード値が等しいかどうかを返します。文字列とも比較できます。
        /// </summary>
        public override bool Equals(object obj)
        {
            // A null CodeValue equals both another code with an empty value and the string "".
            if (obj is Code code) return (CodeValue ?? "") == (code.CodeValue ?? "");
            if (obj is string text) return (CodeValue ?? "") == text;
            return false;
        }

        /// <summary>
        /// コード値のハッシュ値を返します。
        /// </summary>
        public override int GetHashCode()
        {
            // Hashing the same null-to-empty value that Equals compares keeps equal codes in the
            // same hash bucket.
            return (CodeValue ?? "").GetHashCode();
        }

        /// <summary>
        /// コード値が等しいかどうかを返します。
        /// </summary>
        public static bool operator ==(Code left, Code right)
        {
            // Two null references are equal; a single null is unequal even to a code whose value
            // is empty.
            if (ReferenceEquals(left, right)) return true;
            if (left is null || right is null) return false;
            return left.Equals(right);
        }

        /// <summary>
        /// コード値が異なるかどうかを返します。
        /// </summary>
        public static bool operator !=(Code left, Code right)
        {
            return !(left == right);
        }

        /// <summary>
        /// 文字列からコードへ変換します。文字列との比較に使われます。
        /// </summary>
        /// <param name="codeValue">コード値</param>
        public static implicit operator Code(string codeValue)
        {
            // Because of this conversion, code == "ABC" compiles as Code == Code and compares
            // values.
            return codeValue == null ? null : new Code(codeValue);
        }
    }
}
