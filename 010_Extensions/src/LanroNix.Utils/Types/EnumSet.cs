/*
 * Holds a set of enum members as a BitArray indexed by each member's integer value, with one bit
 * per value from zero up to the largest defined value. Add, Remove and Intersect change this
 * instance and return it for chaining. The operators instead build a new set from empty and then
 * apply those same methods. A set can be built from, or turned into, a long whose bit i marks
 * value i, and a byte array with one byte per bit. Equality, hashing, printing and enumeration all
 * walk the bits in ascending index order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LanroNix.Utils.BaseConverter;

namespace LanroNix.Utils.Types
{
    public class EnumSet<TEnum> where TEnum : struct, IConvertible
    {
        /// <summary>
        /// Bit i is set when the member with integer value i is present. The length is fixed by
        /// GetEnumLength for the whole life of the set.
        /// </summary>
        private readonly BitArray _members;

        public byte[] Members
        {
            get
            {
                // Produces one byte per bit, 0 or 1, so an enum with values 0..5 yields six bytes.
                // The setter ignores bytes past the bit count and treats any nonzero byte as
                // present.
                var bytes = new byte[_members.Length];
                for (var i = 0; i < bytes.Length; i++)
                    bytes[i] = (byte)(_members[i] ? 1 : 0);
                return bytes;
            }
            set
            {
                for (var i = 0; i < value.Length; i++)
                    if (_members.Length > i)
                        _members[i] = value[i] != 0;
            }
        }

        private static int GetEnumLength()
        {
            // Enum.GetValues returns values sorted by magnitude, so the last value plus one is the
            // bit count. For example, values {0, 1, 5} give 6 bits.
            return (int) (ValueType) Enum.GetValues(typeof (TEnum)).Cast<TEnum>().Last() + 1;
        }

        private TEnum ToEnum(int index)
        {
            return (TEnum) (ValueType) index;
        }

        private static int ToInt(TEnum member)
        {
            return (int) (ValueType) member;
        }

        public EnumSet()
        {
            // The type check runs before the BitArray is sized, so a non-enum type argument fails
            // with this message.
            Initialize();
            _members = new BitArray(GetEnumLength());
        }

        public EnumSet(bool createAll) : this()
        {
            if (createAll)
                AddAll();
        }

        public EnumSet(EnumSet<TEnum> otherSet) : this()
        {
            Add(otherSet);
        }

        public EnumSet(TEnum member) : this()
        {
            Add(member);
        }

        public EnumSet(params TEnum[] member) : this()
        {
            foreach (var enm in member)
                Add(enm);
        }

        public EnumSet(long otherSet) : this()
        {
            var binary = LanronixConverter.DecToBin.Convert(otherSet.ToString());
            if (!string.IsNullOrWhiteSpace(binary))
            {
                // The binary text is read from its last character, so i is the bit weight. For
                // example, 5 gives "101" and sets bits 0 and 2; digits beyond the enum's bit count
                // are dropped.
                for (var i = 0; i < binary.Length; i++)
                {
                    var index = binary.Length - i - 1;
                    var c = binary[index];
                    if (i < _members.Length)
                        _members.Set(i, c == '1');
                }
            }
        }

        private EnumSet(BitArray members) : this()
        {
            // Copies only the overlapping bits: extra source bits are ignored and any bits the
            // source lacks stay clear.
            for (var i = 0; i < members.Length; i++)
                if (_members.Length > i)
                    _members.Set(i, members.Get(i));
        }

        private void Initialize()
        {
            if (typeof (TEnum).BaseType != typeof (Enum))
                throw new ApplicationException("Generic type parameter <" + typeof (TEnum).FullName + "> is not an enum type!");
        }

        public EnumSet<TEnum> Clear()
        {
            _members.SetAll(false);
            return this;
        }

        public EnumSet<TEnum> AddAll()
        {
            _members.SetAll(true);
            return this;
        }

        public EnumSet<TEnum> Add(TEnum member)
        {
            _members.Set(ToInt(member), true);
            return this;
        }

        public EnumSet<TEnum> Add(EnumSet<TEnum> otherSet)
        {
            if (otherSet != null)
            {
                // BitArray.Or needs equal lengths, which holds because every set of the same TEnum
                // is sized by GetEnumLength. A null set leaves this one unchanged.
                _members.Or(otherSet._members);
            }
            return this;
        }

        public EnumSet<TEnum> Add(long otherSet)
        {
            return Add(new EnumSet<TEnum>(otherSet));
        }

        public EnumSet<TEnum> Remove(TEnum member)
        {
            _members.Set(ToInt(member), false);
            return this;
        }

        public EnumSet<TEnum> Remove(EnumSet<TEnum> otherSet)
        {
            if (otherSet == null)
                return this;
            // Clears each bit that is set in otherSet; bits present only in this set stay.
            for (var i = 0; i < _members.Count; i++)
                if (otherSet._members[i])
                    _members[i] = false;
            return this;
        }

        public EnumSet<TEnum> Remove(long otherSet)
        {
            return Remove(new EnumSet<TEnum>(otherSet));
        }

        public EnumSet<TEnum> Intersect(EnumSet<TEnum> otherSet)
        {
            if (otherSet != null)
            {
                _members.And(otherSet._members);
            }
            return this;
        }

        public EnumSet<TEnum> Intersect(long otherSet)
        {
            return Intersect(new EnumSet<TEnum>(otherSet));
        }

        public EnumSet<TEnum> Intersect(TEnum member)
        {
            return Intersect(new EnumSet<TEnum>(member));
        }

        public bool Contains(EnumSet<TEnum> otherSet)
        {
            if (otherSet == null)
                return false;
            // Every member of otherSet must be present here, so an empty otherSet gives true.
            foreach (var element in otherSet)
                if (!Contains(element))
                    return false;
            return true;
        }

        public bool Contains(long otherSet)
        {
            return Contains(new EnumSet<TEnum>(otherSet));
        }

        public bool Contains(TEnum member)
        {
            return _members[ToInt(member)];
        }

        public bool HasValue()
        {
            // A set has a value when it differs from a fresh empty set, that is, when at least one
            // bit is set.
            return !Equals(new EnumSet<TEnum>());
        }

        public long GetValue()
        {
            long v = 0;
            for (var i = 0; i < _members.Length; i++)
            {
                // This is the inverse of the long constructor: bits 0 and 2 set give 1 + 4 = 5.
                if (_members[i]) v += (long) Math.Pow(2, i);
            }
            return v;
        }

        /// <summary>
        /// Counts the set bits by building the full member list.
        /// </summary>
        public int Cardinality => GetList().Count;

        public override bool Equals(object obj)
        {
            return Equals((EnumSet<TEnum>) obj);
        }

        public bool Equals(EnumSet<TEnum> otherSet)
        {
            return this == otherSet;
        }

        public bool Equals(long otherSet)
        {
            return Equals(new EnumSet<TEnum>(otherSet));
        }

        public bool Equals(TEnum member)
        {
            return Equals(new EnumSet<TEnum>(member));
        }

        public override int GetHashCode()
        {
            // Mixes in the index of each set bit, so equal sets hash alike. For example, bits {0,
            // 2} give 17*31+1 = 528, then 528*31+3 = 16371.
            var hash = 17;
            for (var i = 0; i < _members.Count; i++)
                if (_members[i])
                    hash = unchecked(hash * 31 + i + 1);
            return hash;
        }

        public override string ToString()
        {
            var sb = new StringBuilder("[");
            for (var i = 0; i < _members.Count; i++)
                if (_members[i])
                {
                    // A length above 1 means a name already follows the opening bracket, so a
                    // comma is needed. For an enum {A, B, C} with bits 0 and 2 set, this prints
                    // [A,C].
                    if (sb.Length > 1)
                        sb.Append(",");
                    sb.Append(Enum.GetName(typeof (TEnum), i));
                }
            sb.Append("]");
            return sb.ToString();
        }

        public static EnumSet<TEnum> operator &(EnumSet<TEnum> left, EnumSet<TEnum> right)
        {
            // Only two nulls give null; otherwise a null side is skipped by Add and Intersect. So
            // left & null returns a copy of left, and null & right is empty.
            if (left == null && right == null)
                return null;
            var ret = new EnumSet<TEnum>();
            ret.Add(left);
            ret.Intersect(right);
            return ret;
        }

        public static EnumSet<TEnum> operator &(EnumSet<TEnum> left, long otherSet)
        {
            return left & new EnumSet<TEnum>(otherSet);
        }

        public static EnumSet<TEnum> operator &(EnumSet<TEnum> left, TEnum member)
        {
            return left & new EnumSet<TEnum>(member);
        }

        public static EnumSet<TEnum> operator |(EnumSet<TEnum> left, EnumSet<TEnum> right)
        {
            if (left == null && right == null)
                return null;
            var ret = new EnumSet<TEnum>();
            ret.Add(left);
            ret.Add(right);
            return ret;
        }

        public static EnumSet<TEnum> operator |(EnumSet<TEnum> left, long otherSet)
        {
            return left | new EnumSet<TEnum>(otherSet);
        }

        public static EnumSet<TEnum> operator |(EnumSet<TEnum> left, TEnum member)
        {
            return left | new EnumSet<TEnum>(member);
        }

        /// <summary>
        /// Gives the same result as the | operator: the union of both sides.
        /// </summary>
        public static EnumSet<TEnum> operator +(EnumSet<TEnum> left, EnumSet<TEnum> right)
        {
            if (left == null && right == null)
                return null;
            var ret = new EnumSet<TEnum>();
            ret.Add(left);
            ret.Add(right);
            return ret;
        }

        public static EnumSet<TEnum> operator +(EnumSet<TEnum> left, long otherSet)
        {
            return left + new EnumSet<TEnum>(otherSet);
        }

        public static EnumSet<TEnum> operator +(EnumSet<TEnum> left, TEnum member)
        {
            return left + new EnumSet<TEnum>(member);
        }

        public static EnumSet<TEnum> operator -(EnumSet<TEnum> left, EnumSet<TEnum> right)
        {
            // Starts from a copy of left and clears right's bits. So null - x is empty, and x -
            // null is a copy of x.
            if (left == null && right == null)
                return null;
            var ret = new EnumSet<TEnum>();
            ret.Add(left);
            ret.Remove(right);
            return ret;
        }

        public static EnumSet<TEnum> operator -(EnumSet<TEnum> left, long otherSet)
        {
            return left - new EnumSet<TEnum>(otherSet);
        }

        public static EnumSet<TEnum> operator -(EnumSet<TEnum> left, TEnum member)
        {
            return left - new EnumSet<TEnum>(member);
        }

        public static bool operator ==(EnumSet<TEnum> left, EnumSet<TEnum> right)
        {
            // Null is detected by catching the exception from calling ToString. Writing left ==
            // null inside this operator would call the operator again.
            bool isNullLeft = false;
            bool isNullRight = false;
            try
            {
                var s = left.ToString();
            }
            catch (NullReferenceException)
            {
                isNullLeft = true;
            }
            try
            {
                var s = right.ToString();
            }
            catch (NullReferenceException)
            {
                isNullRight = true;
            }
            if (isNullLeft && isNullRight)
                return true;
            else if (isNullLeft)
                return false;
            else if (isNullRight)
                return false;
            // Both sets come from the same TEnum, so their bit counts match and a bitwise compare
            // settles equality.
            for (var i = 0; i < left._members.Count; i++)
                if (left._members[i] != right._members[i])
                    return false;
            return true;
        }

        public static bool operator ==(EnumSet<TEnum> left, long otherSet)
        {
            return left == new EnumSet<TEnum>(otherSet);
        }

        public static bool operator ==(EnumSet<TEnum> left, TEnum member)
        {
            return left == new EnumSet<TEnum>(member);
        }

        public static bool operator !=(EnumSet<TEnum> left, EnumSet<TEnum> right)
        {
            return !(left == right);
        }

        public static bool operator !=(EnumSet<TEnum> left, long otherSet)
        {
            return !(left == new EnumSet<TEnum>(otherSet));
        }

        public static bool operator !=(EnumSet<TEnum> left, TEnum member)
        {
            return !(left == new EnumSet<TEnum>(member));
        }

        public IEnumerator<TEnum> GetEnumerator()
        {
            // A lazy iterator that yields members in ascending value order. It lets foreach run
            // over a set, as Contains(EnumSet) does.
            for (var i = 0; i < _members.Count; i++)
                if (_members[i])
                    yield return ToEnum(i);
        }

        public List<TEnum> GetList()
        {
            var ret = new List<TEnum>();
            for (var i = 0; i < _members.Count; i++)
                if (_members[i])
                    ret.Add(ToEnum(i));
            return ret;
        }

        public TEnum[] GetArray()
        {
            return GetList().ToArray();
        }
    }
}
