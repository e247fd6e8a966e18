/*
 * Bit-level helpers over bytes and 64-bit integers. Five byte operators and a boolean inequality
 * support one routine that reads a single bit of an Int64 and one that writes it. The remaining
 * methods build on those two to copy runs of bits, fill ranges, XOR bits into one another and
 * print a value in binary. Bit positions run from 0 to 63 and select bytes through BitConverter,
 * so on a little-endian machine bit n is the value's ordinary bit n. CloneInitializer and
 * CountInitializer advance a cursor the caller keeps, so fields can be packed into one Int64 and
 * read back in the same order.
 */
using System;
using System.Text;

namespace CoilSelectorAssembly.Configurations
{
    public class RefSpecification
    {
        public RefSpecification()
        {
            SelneRo.States.MockSerializerStatus.LoginTests();
        }

        public static Byte DisableInitializer(byte flags_param, byte offset_caller)
        {
            return (Byte)(flags_param & offset_caller);
        }

        public static Byte CollectInitializer(byte valuesize, byte map_start)
        {
            return (Byte)(valuesize | map_start);
        }

        public static Byte WriteInitializer(byte item_amount, byte pred)
        {
            return (Byte)(item_amount ^ pred);
        }

        public static Byte SearchInitializer(byte size_ident, byte versionmap)
        {
            // The shift is done in int and the cast keeps only the low eight bits, so 1 shifted by
            // 7 gives 0x80, and shifted by 8 gives 0.
            return (Byte)(size_ident << versionmap);
        }

        public static Byte FindInitializer(byte min_reference, byte offset_b)
        {
            return (Byte)(min_reference >> offset_b);
        }

        /// <summary>
        /// Returns true exactly when the two flags differ. This is the boolean XOR that
        /// AwakeInitializer uses to flip a bit.
        /// </summary>
        public static Boolean OrderInitializer(Boolean islast, Boolean readpol)
        {
            if (islast == readpol)
                return false;
            return true;
        }

        /// <summary>
        /// Copies res3length bits, one at a time, from caller_length starting at bit indexOf_cust2
        /// into spec starting at bit template_count; bits of spec outside that run keep their
        /// values.
        /// </summary>
        public static void PushInitializer(ref Int64 spec, Int64 caller_length, int template_count, int indexOf_cust2, int res3length)
        {
            for (int i = 0; i < res3length; i++)
                CalcInitializer(ref spec, template_count + i, ChangeInitializer(caller_length, indexOf_cust2 + i));
        }

        /// <summary>
        /// Sets bit startattr of ident to fieldinstall: startattr &gt;&gt; 3 picks the byte and
        /// startattr &amp; 7 picks the bit within it. For startattr 10 that is byte 1, bit 2, so
        /// the clearing mask is (1 &lt;&lt; 2) ^ 0xFF = 0xFB, and the new bit is then ORed back in.
        /// Positions outside 0..63 index past the byte array and throw.
        /// </summary>
        public static void CalcInitializer(ref Int64 ident, Int32 startattr, Boolean fieldinstall)
        {
            byte[] split = System.BitConverter.GetBytes(ident);
            byte current_Low = split[startattr >> 3];
            byte mask = WriteInitializer(SearchInitializer(1, DisableInitializer((byte)startattr, 7)), 0xFF);
            current_Low = CollectInitializer(DisableInitializer(current_Low, mask), SearchInitializer(fieldinstall ? (byte)1 : (byte)0, DisableInitializer((byte)startattr, 7)));
            split[startattr >> 3] = current_Low;
            ident = System.BitConverter.ToInt64(split, 0);
        }

        /// <summary>
        /// Reads bit indexOf_col of asset_max by shifting its byte right by indexOf_col &amp; 7 and
        /// keeping the lowest bit. For value 4 and position 2, the byte 0x04 shifts down to 1, so
        /// the result is true. Positions follow the same 0..63 range as CalcInitializer.
        /// </summary>
        public static Boolean ChangeInitializer(Int64 asset_max, Int32 indexOf_col)
        {
            byte[] part = System.BitConverter.GetBytes(asset_max);
            byte end_value_item = part[indexOf_col >> 3];
            end_value_item = DisableInitializer(FindInitializer(end_value_item, DisableInitializer((byte)indexOf_col, 7)), 1);
            if (end_value_item <= 0)
                return false;
            return true;
        }

        /// <summary>
        /// Counts binary digits by repeated halving: 5 needs three halvings, so the result is 3.
        /// Zero still takes one digit, and any negative value has the sign bit set, so it spans all
        /// 64.
        /// </summary>
        public static Int32 PublishInitializer(Int64 column_item)
        {
            if (column_item < 0) return 64;
            if (column_item == 0) return 1;
            int asset = 0;
            while (column_item != 0)
            {
                column_item /= 2;
                asset += 1;
            }
            return asset;
        }

        /// <summary>
        /// Renders the low map_Y bits as '0' and '1' characters, most significant first, or least
        /// significant first when istag is set. For example, 6 with the default width of 3 gives
        /// "110", or "011" with istag. A larger map_Y pads with zeros, and a smaller one keeps only
        /// the low bits.
        /// </summary>
        public static String DestroyInitializer(Int64 min_last, Int32 map_Y = -1, Boolean istag = false)
        {
            Int32 i;
            Char b;
            Boolean len_map;
            String spec_ident = "";
            if (map_Y < 0)
                map_Y = PublishInitializer(min_last);
            // Halving a negative number keeps it negative, so the sign bit is cleared first and
            // put back at bit 62 after the first halving, which is where an unsigned shift would
            // have moved it; later digits then come out as they would for the unsigned value.
            if (min_last < 0)
            {
                len_map = true;
                min_last = min_last & (0x7FFFFFFFFFFFFFFF);
            }
            else
            {
                len_map = false;
            }
            for (i = map_Y; i > 0; i--)
            {
                if ((min_last & 1) != 0)
                {
                    b = '1';
                }
                else
                {
                    b = '0';
                }
                if (istag)
                {
                    spec_ident += b;
                }
                else
                {
                    spec_ident = b + spec_ident;
                }
                min_last = min_last / 2;
                if (len_map)
                {
                    min_last = min_last | 0x4000000000000000;
                    len_map = false;
                }
            }
            return spec_ident;
        }

        /// <summary>
        /// XORs bit indexOf_second with isfilter: the bit is flipped when isfilter is true and left
        /// unchanged otherwise.
        /// </summary>
        public static void AwakeInitializer(ref Int64 v, Int32 indexOf_second, Boolean isfilter)
        {
            CalcInitializer(ref v, indexOf_second, RefSpecification.OrderInitializer(isfilter, RefSpecification.ChangeInitializer(v, indexOf_second)));
        }

        /// <summary>
        /// Sets offsetthird bits, starting at row_b, to isspec2; a count of zero or less changes
        /// nothing.
        /// </summary>
        public static void ConcatInitializer(ref Int64 item, Int32 row_b, Int32 offsetthird, Boolean isspec2)
        {
            for (var i = row_b; i < row_b + offsetthird; i++)
            {
                CalcInitializer(ref item, i, isspec2);
            }
        }

        /// <summary>
        /// XORs each low bit i (0 to size_map - 1) into a bit at size_map plus a stepping offset
        /// taken modulo templateY, which must be nonzero. When no_reg2 is nonnegative, every target
        /// lies at or above size_map, so no bit that is read has been changed by an earlier step.
        /// </summary>
        public static void ManageInitializer(ref Int64 instance, Int32 size_map, Int32 templateY, int no_reg2)
        {
            int index = 0;
            for (var i = 0; i < size_map; i++)
            {
                index = (index + no_reg2) % templateY;
                AwakeInitializer(ref instance, index + size_map, RefSpecification.ChangeInitializer(instance, i));
            }
        }

        /// <summary>
        /// Runs 200 steps, each XORing bit idx2 into bit idx1 when the two positions differ.
        /// counter_amount must be at least 2, since counter_amount minus one is used as a divisor,
        /// and both indexes must stay within 0..63. Later steps read bits written by earlier ones,
        /// so the order of steps matters.
        /// </summary>
        public static void QueryInitializer(ref Int64 config, Int32 counter_amount, Int32 pool, int spec2end)
        {
            for (var i = 1; i <= 200; i++)
            {
                int idx1 = (i * pool) % counter_amount;
                int idx2 = (1 + i * spec2end) % (counter_amount - 1);
                if (idx1 != idx2)
                {
                    AwakeInitializer(ref config, idx1, RefSpecification.ChangeInitializer(config, idx2));
                }
            }
        }

        /// <summary>
        /// Performs the same steps as QueryInitializer in reverse order. Repeating a step undoes
        /// it, so calling this with the same arguments after QueryInitializer restores the original
        /// value.
        /// </summary>
        public static void PrepareInitializer(ref Int64 res, Int32 no_map, Int32 versionhelper, Int32 cust2Ptr)
        {
            for (int i = 200; i >= 1; i--)
            {
                int idx1 = (i * versionhelper) % no_map;
                int idx2 = (1 + i * cust2Ptr) % (no_map - 1);
                if (idx1 != idx2)
                {
                    AwakeInitializer(ref res, idx1, RefSpecification.ChangeInitializer(res, idx2));
                }
            }
        }

        /// <summary>
        /// Writes the low init_amount bits of cust_Low into second2 at cursor position state, then
        /// advances the cursor, so successive calls pack fields side by side.
        /// </summary>
        public static void CloneInitializer(Int32 init_amount, Int64 cust_Low, ref Int32 state, ref Int64 second2)
        {
            PushInitializer(ref second2, cust_Low, state, 0, init_amount);
            state = state + init_amount;
        }

        /// <summary>
        /// Reads minlast bits of mapend, starting at cursor temp, into the low bits of key2 and
        /// advances the cursor. When fields are read in the order they were written, this undoes
        /// CloneInitializer.
        /// </summary>
        public static void CountInitializer(Int32 minlast, Int64 mapend, ref Int32 temp, ref Int64 key2)
        {
            PushInitializer(ref key2, mapend, 0, temp, minlast);

            temp = temp + minlast;
        }
    }
}
