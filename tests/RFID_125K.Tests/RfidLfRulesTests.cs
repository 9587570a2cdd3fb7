/*
 * Checks RFID_LF's reader calls directly, below the form. FdxBits builds an FDX-B answer bit by
 * bit so the old module's decoder can be checked field by field. Other tests cover byte-exact
 * reads, failure without a tag, page-number parsing and the EM4305 page rule applied by the form.
 * Tag lines go into Reader's tag file, and Reader.Dispose resets NewModule to true.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using WincePda.Chinese;
using Xunit;

namespace RFID_125K.Tests
{
    /// <summary>The rules of RFID_LF and the form that the reader jobs rest on.</summary>
    public class RfidLfRulesTests : Reader
    {
        /// <summary>
        /// An FDX-B answer as DeviceAPI_125K.dll gives it: 64 data bits, least significant first,
        /// each 8 followed by a control bit, from bit 3 of the tag's second byte on.
        /// </summary>
        private static string FdxBits(ulong nationalId, int country, int dataBlock, int reserved, int animal)
        {
            // The shifts place the fields in one 64-bit word: national ID in bits 0 to 37, country
            // in 38 to 47, data block at 48, reserved in 49 to 62 and the animal flag at 63.
            ulong data = nationalId | (ulong)country << 38 | (ulong)dataBlock << 48 | (ulong)reserved << 49 | (ulong)animal << 63;
            // Twelve bytes give 96 bit positions; the 64 data bits and 7 control bits fill
            // positions 11 to 81.
            byte[] raw = new byte[12];
            // Position 11 is bit 3 of byte 1, so data bits 0 to 7 land at positions 11 to 18.
            for (int k = 0, position = 11; k < 64; k++, position++)
            {
                // A control bit goes in before data bits 8, 16 and so on up to 56; data bit 8
                // lands at position 20, after the control bit at 19.
                if (k > 0 && k % 8 == 0)
                {
                    // The control bit, always 1.
                    raw[position / 8] |= (byte)(1 << (position % 8));
                    position++;
                }
                if ((data >> k & 1) != 0)
                    raw[position / 8] |= (byte)(1 << (position % 8));
            }
            // Each byte prints as two hex digits once the dashes are removed, giving 24 digits
            // after the fdx prefix.
            return "fdx " + BitConverter.ToString(raw).Replace("-", "");
        }

        [Fact]
        public void FdxOfTheOldModuleDecodesTheBitFields()
        {
            // Country 999 fits its 10 bits and reserved 12345 fits its 14 bits, so every field
            // must come back unchanged.
            Tag(FdxBits(123456789012, 999, 1, 12345, 1));
            RFID_LF.NewModule = false;
            RFID_LF.animalCard card = new RFID_LF.animalCard();
            Assert.True(RFID_LF.readAnimalTags_FDX(ref card));
            Assert.Equal(123456789012UL, card.NationalID);
            Assert.Equal(999, card.CountryID);
            Assert.Equal(1, card.DataBlock);
            Assert.Equal(12345, card.Reserved);
            Assert.Equal(1, card.AnimalFlag);
        }

        [Fact]
        public void ReadsCopyTheCountedBytesAndFailWithoutATag()
        {
            // Three, four and five-byte values, so each read must return exactly as many bytes as
            // its line holds.
            Tag("id 0A0B0C", "fdx 01020304", "uid 1A2B3C4D5E", "version V2012");
            byte[] data = null;
            // Both module modes must read the same file the same way.
            foreach (bool newModule in new[] { true, false })
            {
                RFID_LF.NewModule = newModule;
                Assert.True(RFID_LF.InitModule());
                Assert.True(RFID_LF.ReadIDCard(ref data));
                Assert.Equal(new byte[] { 0x0A, 0x0B, 0x0C }, data);
                Assert.True(RFID_LF.ReadIDCard_FHX(ref data));
                Assert.Equal(new byte[] { 1, 2, 3, 4 }, data);
                Assert.True(RFID_LF.ReadHiTag(ref data));
                Assert.Equal(new byte[] { 0x1A, 0x2B, 0x3C, 0x4D, 0x5E }, data);
                Assert.True(RFID_LF.freeMode());
            }
            Assert.True(new RFID_LF().Hardware_version());

            // The file now holds only a version line, so no read finds a tag.
            Tag("version V2013");
            Assert.False(new RFID_LF().Hardware_version());
            Assert.False(RFID_LF.ReadIDCard(ref data));
            // A failed ID read leaves data as two zero bytes rather than the earlier three.
            Assert.Equal(new byte[2], data);
            Assert.False(RFID_LF.HID_ReadUID(new uint[1]));
            string page = "";
            Assert.False(RFID_LF.EM125k_ReadHitag(0, ref page));
            Assert.False(RFID_LF.EM125k_ReadEM4305(0, ref page));
            Assert.Equal("", page);
            // Without the RFID_TAG variable the version text is empty.
            Environment.SetEnvironmentVariable("RFID_TAG", null);
            Assert.Equal("", RFID_LF.GetHardware_version());
        }

        [Fact]
        public void PageNumbersAreWholeNumbers()
        {
            // Only unsigned digit strings pass; an empty string, a minus sign, letters and a
            // decimal point are all refused.
            Assert.True(RFID_LF.IsNumber("12"));
            Assert.True(RFID_LF.IsNumber("0"));
            Assert.False(RFID_LF.IsNumber(""));
            Assert.False(RFID_LF.IsNumber("-1"));
            Assert.False(RFID_LF.IsNumber("1a"));
            Assert.False(RFID_LF.IsNumber("12.55"));
        }

        [Fact]
        public void Em4305WritesOnlyPages0And3And5To13()
        {
            Control<TabControl>("tabControl1").SelectedIndex = 2;
            // Seven digits are never valid data, so a writable page gives the data message and any
            // other page the page message, which shows the page is checked first.
            Control<TextBox>("txtData_EM4305").Text = "1234567";
            string[] answers = Enumerable.Range(0, 32).Select(page =>
            {
                Control<NumericUpDown>("EM4305PageNumber").Value = page;
                return Answer(DialogResult.OK, () => Control<Button>("btnWrite_EM4305").PerformClick());
            }).ToArray();
            int[] writable = { 0, 3, 5, 6, 7, 8, 9, 10, 11, 12, 13 };
            for (int page = 0; page < 32; page++)
            {
                Assert.Equal(writable.Contains(page) ? "Please input 4 bytes hex (8 characters)!" : "Only pages 0, 3 and 5 to 13 can be written!", answers[page]);
            }
        }
    }
}
