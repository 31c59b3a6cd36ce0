/*
 * Base for code-identified masters. Display, shallow cloning and ordering all read the virtual
 * Code, so subclasses that override it with a typed code reuse them.
 */
using System;

namespace MelleLix.ZaikoSuite.DataModel.Master
{
    using MelleLix.ZaikoSuite.DataModel.Code;

    /// <summary>
    /// マスタの基底クラス<br />
    /// 倉庫・ロケーション・品目・在庫状態・取引先などのマスタはコードで識別されます。
    /// </summary>
    public class Master : ICloneable, IComparable<Master>
    {
        /// <summary>
        /// コードを取得、または設定します。
        /// </summary>
        public virtual Code Code { get; set; } = new Code();

        /// <summary>
        /// 表示用にコード値を返します。
        /// </summary>
        public override string ToString()
        {
            return Code?.CodeValue ?? "";
        }

        /// <summary>
        /// 複製を作成します（コードなどの参照は共有します）。
        /// </summary>
        /// <returns>複製したマスタ</returns>
        public virtual object Clone()
        {
            // Shallow copy: the clone and the original hold the same Code object until one of them
            // is assigned a new one.
            return MemberwiseClone();
        }

        /// <summary>
        /// コードの順で大小を比較します。
        /// </summary>
        /// <param name="other">比較するマスタ</param>
        /// <returns>このマスタが小さければ負、等しければ0、大きければ正</returns>
        public int CompareTo(Master other)
        {
            if (other == null) return 1;
            // Null codes count as empty and are compared ordinally, so "A10" sorts before "A9"
            // because '1' precedes '9'.
            return string.CompareOrdinal(Code?.CodeValue ?? "", other.Code?.CodeValue ?? "");
        }
    }
}
