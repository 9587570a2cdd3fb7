/*
 * Connects managed code to a native low-frequency reader. Each wrapper hands a native call a
 * buffer, treats a return of 0 as success, and turns the reply into a byte array, hex string or
 * animalCard. Most byte replies are read as a count in byte 0 followed by that many data bytes
 * from byte 1. Wrappers that test NewModule read it on every call, so InitModule and freeMode
 * reach the same DLL only if it is unchanged between them. PlaySound and IsNumber are small
 * helpers beside the reader calls.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.IO;

namespace WincePda.Chinese
{
    /// <summary>
    /// Static wrappers over the native 125 kHz reader calls. NewModule picks between the
    /// DeviceAPI.dll entry points and the DeviceAPI_125K.dll ones, but only in the methods that
    /// test it. The EM4450, HDX, Hitag page and EM4305 calls always use DeviceAPI.dll.
    /// </summary>
    public class RFID_LF
    {
        /// <summary>
        /// Sound file that PlaySound looks for in the device's Windows folder.
        /// </summary>
        const string filePath = "\\windows\\Barcodebeep.wav";     //要播放的声音文件

        /// <summary>
        /// True routes to DeviceAPI.dll, the new module, and false to DeviceAPI_125K.dll, the old
        /// one. As a static bool it starts false, so the DeviceAPI_125K.dll calls are used until
        /// something sets it.
        /// </summary>
        public static Boolean NewModule;

        /// <summary>
        /// The wrappers treat 0 from these int-returning calls as success and any other value as
        /// failure, without passing on which value came back.
        /// </summary>
        [DllImport("DeviceAPI.dll")]
        private static extern bool EM125k_init();//模块初始化

        [DllImport("DeviceAPI.dll")]
        private static extern bool EM125k_free();//关闭模块

        [DllImport("DeviceAPI.dll")]
        private static extern int HID_ReadID(UInt32[] uid);//读取德律风根 类型的ID号

        [DllImport("DeviceAPI.dll")]
        private static extern int EM125k_read(int iMode, byte[] pszData);//读取卡号 低频

        [DllImport("DeviceAPI.dll")]
        private static extern int EM_125kread(int iMode, byte[] pszData);//读取卡号 低频

        [DllImport("DeviceAPI.dll")]
        private static extern int EM125k_UID_REQ(int iMode, byte[] pszData);//读取劲码卡 唯一ID 函数

        [DllImport("DeviceAPI.dll")]
        private static extern int EM125K_GetEm4450UID(byte[] pszData);//德律风跟读取 EM4450的UID

        [DllImport("DeviceAPI.dll")]
        private static extern int EM125k_ReadHitag(int nPage, byte[] pszData);//读取hit

        [DllImport("DeviceAPI.dll")]
        private static extern int EM125k_WriteHitagPage(int nPage, byte[] pszData);//写入hitag

        [DllImport("DeviceAPI.dll")]
        private static extern int EM125k_Read4305(int nPage, byte[] pszData);//读取4305

        [DllImport("DeviceAPI.dll")]
        private static extern int EM125k_Write4305(int nPage, byte[] pszData);//写入4305

        [DllImport("DeviceAPI.dll")]
        public static extern bool RF_ISO14443A_init();//ISO14443A模块初始化

        [DllImport("DeviceAPI.dll")]
        public static extern bool RF_ISO14443A_free();//ISO14443A关闭模块

        /// <summary>
        /// Only DeviceAPI.dll exports this, so version detection works the same whatever
        /// NewModule holds.
        /// </summary>
        [DllImport("DeviceAPI.dll")]
        public static extern int HardwareVersion_125k(byte[] pszData);

        /// <summary>
        /// These bind the same export names in DeviceAPI_125K.dll under _old managed names, so both
        /// DLLs' functions can sit in one class.
        /// </summary>
        [DllImport("DeviceAPI_125K.dll", EntryPoint = "EM125k_init")]
        private static extern bool EM125k_init_old();//模块初始化

        [DllImport("DeviceAPI_125K.dll", EntryPoint = "EM125k_free")]
        private static extern bool EM125k_free_old();//关闭模块

        [DllImport("DeviceAPI_125K.dll", EntryPoint = "EM125k_read")]
        private static extern int EM125k_read_old(int iMode, byte[] pszData);//读取卡号 低频

        [DllImport("DeviceAPI_125K.dll", EntryPoint = "EM125k_UID_REQ")]
        private static extern int EM125k_UID_REQ_old(int iMode, byte[] pszData);//读取劲码卡 唯一ID 函数

        // 判断是新模块还是老模块
        public Boolean Hardware_version()
        {
            // Any exception becomes false, so a failed check gives the same answer as an older
            // module.
            try
            {
                string version = GetHardware_version();
                // The answer rests only on the text "2012" appearing anywhere in the version
                // string; the empty string from a failed read gives false.
                if (version.Contains("2012"))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception)
            {
                return false;
            }
        }
        public static string GetHardware_version()
        {
            // Both a non-zero status and any exception give "", so callers cannot tell a failed
            // read from a blank version.
            try
            {
                byte[] pszData = new byte[255];
                int iRet = HardwareVersion_125k(pszData);
                string HardwareInfo = "";
                if (iRet == 0)
                {
                    // Byte 0 is the length of the ASCII text that starts at byte 1, e.g. 03 'A'
                    // 'B' 'C' gives "ABC". A count of 255 would run one byte past the buffer, and
                    // the catch turns the resulting exception into "".
                    HardwareInfo = Encoding.GetEncoding("ascii").GetString(pszData, 1, pszData[0]);
                }
                return HardwareInfo;
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// 初始化模块函数
        /// </summary>
        public static Boolean InitModule()
        {
            // Returns the native result unchanged. It has to be called before the read wrappers,
            // none of which opens the module itself.
            if (NewModule)
                return EM125k_init();
            else
                return EM125k_init_old();
        }

        /// <summary>
        /// 停止读卡器
        /// </summary>
        public static Boolean freeMode()
        {
            // Must see the same NewModule value that InitModule saw, or the DLL that gets closed
            // is not the one that was opened.
            if (NewModule)
                return EM125k_free();
            else
                return EM125k_free_old();
        }

        /// <summary>
        /// 读取hitag芯片 需要先关闭之前的模块 hitag读取没有EM125k_free函数
        /// </summary>
        /// <returns></returns>
        public static Boolean ReadHiTag(ref byte[] data_ID)
        {
            int iRet = 0;
            // This buffer is only 32 bytes, unlike the 255 used elsewhere, so the reply count in
            // pszData[0] has to stay at 31 or below for the copy loop to stay in bounds.
            byte[] pszData = new byte[32];
            if (NewModule)
                iRet = EM125k_UID_REQ(0, pszData);
            else
                iRet = EM125k_UID_REQ_old(0, pszData);

            if (iRet == 0)
            {
                // Sized from the count byte: a reply 04 11 22 33 44 yields {0x11, 0x22, 0x33,
                // 0x44}. A count of 0 yields an empty array but still returns true.
                data_ID = new byte[pszData[0]];

                for (int i = 0; i < data_ID.Length; i++)
                {
                    data_ID[i] = pszData[i + 1];
                }

                return true;
            }
            else
            {
                // On failure the caller's array is replaced by two zero bytes, so only the return
                // value separates success from failure.
                data_ID = new byte[2];
            }

            return false;
        }

        /// <summary>
        /// 读取ID卡
        /// </summary>
        /// <param name="data_ID">返回ID卡ID值</param>
        /// <returns></returns>
        public static Boolean ReadIDCard(ref byte[] data_ID)
        {
            int iRet = 0;
            byte[] pszData = new byte[255];
            // Mode 0 of the general read. Mode 1 serves ReadIDCard_FHX and the FDX animal read,
            // and mode 2 serves the HDX read.
            if (NewModule)
                iRet = EM125k_read(0, pszData);
            else
                iRet = EM125k_read_old(0, pszData);

            if (iRet == 0)
            {
                data_ID = new byte[pszData[0]];

                for (int i = 0; i < data_ID.Length; i++)
                {
                    data_ID[i] = pszData[i + 1];
                }

                return true;
            }
            else
            {
                data_ID = new byte[2];
            }

            return false;
        }

        /// <summary>
        /// 读取UID
        /// </summary>
        /// <param name="data_ID">读取的UID码值</param>
        /// <returns></returns>
        public static Boolean ReadEM4450UID(ref byte[] data_ID)
        {
            int iRet = 0;
            byte[] pszData = new byte[255];
            // Goes straight to DeviceAPI.dll whatever NewModule holds, and copies the reply out
            // the same way as ReadIDCard.
            iRet = EM125K_GetEm4450UID(pszData);

            if (iRet == 0)
            {
                data_ID = new byte[pszData[0]];

                for (int i = 0; i < data_ID.Length; i++)
                {
                    data_ID[i] = pszData[i + 1];
                }

                return true;
            }
            else
            {
                data_ID = new byte[2];
            }

            return false;
        }

        /// <summary>
        /// 德律风根ID卡读取
        /// </summary>
        /// <param name="UID">UID为双字</param>
        /// <returns></returns>
        public static Boolean HID_ReadUID(UInt32[] UID)
        {

            int iRet = 0;
            // The caller allocates UID and sets its length. The native call fills it in place, and
            // only the status comes back.
            iRet = HID_ReadID(UID);
            if (iRet == 0)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 读取防伪钞卡
        /// </summary>
        /// <returns></returns>
        public static Boolean ReadIDCard_FHX(ref byte[] data_ID)
        {
            int iRet = 0;
            byte[] pszData = new byte[255];
            if (NewModule)
                iRet = EM125k_read(1, pszData);
            else
                iRet = EM125k_read_old(1, pszData);

            if (iRet == 0)
            {
                data_ID = new byte[pszData[0]];

                for (int i = 0; i < data_ID.Length; i++)
                {
                    data_ID[i] = pszData[i + 1];
                }

                return true;
            }
            else
            {
                data_ID = new byte[2];
            }

            return false;
        }

        /// <summary>
        /// 读取hdx、fdx-b卡 从796标准中获取的动物识别代码检测通用格式
        /// </summary>
        /// <returns></returns>
        public struct animalCard
        {
            public UInt64 NationalID;
            public int CountryID;
            public int Reserved;
            /// <summary>
            /// DataBlock and AnimalFlag are set only on the DeviceAPI_125K.dll path of
            /// readAnimalTags_FDX; other paths leave them as the caller passed them in.
            /// </summary>
            public int DataBlock;
            public int AnimalFlag;
        }

        public static Boolean readAnimalTags_FDX(ref animalCard animalCardInfo)
        {
            int iRet = 0;
            byte[] pszData = new byte[255];

            if (NewModule)
            {
                // On the new module, bytes 1-8 form NationalID, bytes 9-10 form CountryID and
                // bytes 11-12 form Reserved, each in the platform's byte order; the count byte in
                // pszData[0] is not checked.
                iRet = EM125k_read(1, pszData);

                if (iRet == 0)
                {
                    byte[] oData = new byte[8];            //s1+s2
                    for (int n = 0; n < 8; n++)
                        oData[n] = pszData[n + 1];
                    animalCardInfo.NationalID = BitConverter.ToUInt64(oData, 0);

                    byte[] oData2 = new byte[2];
                    for (int n = 0; n < 2; n++)
                        oData2[n] = pszData[n + 9];
                    // ToInt16 sign-extends, so a two-byte value of 0x8000 or more lands in
                    // CountryID as a negative number; the same holds for Reserved.
                    animalCardInfo.CountryID = BitConverter.ToInt16(oData2, 0);

                    byte[] oData3 = new byte[2];
                    for (int n = 0; n < 2; n++)
                        oData3[n] = pszData[n + 11];
                    animalCardInfo.Reserved = BitConverter.ToInt16(oData3, 0);

                    return true;
                }
                else
                    return false;
            }

            // Reached only when NewModule is false. Here the reply is a packed bit stream, so
            // fields are cut out bit by bit rather than copied whole.
            iRet = EM125k_read_old(1, pszData);

            if (iRet == 0)            //组描述为： 63 3A 5A 09 65 00 01 81
            {
                // NationalID takes 38 consecutive bits starting at bit 3 of pszData[2]. Each
                // output byte joins the low bits of one input byte, shifted up, with the high bits
                // of the byte before it, shifted down. With pszData[2] = 0x08 and every other byte
                // zero, only the lowest output byte is 1, so NationalID is 1.
                animalCardInfo.NationalID = (UInt64)((((pszData[3 + 4] & 0x1F) << 1) + ((pszData[3 + 3] & 0x80) >> 7)) & 0xFF) << 32;
                animalCardInfo.NationalID += (UInt64)((((pszData[3 + 3] & 0x3F) << 2) + ((pszData[3 + 2] & 0xC0) >> 6)) & 0xFF) << 24;
                animalCardInfo.NationalID += (UInt64)((((pszData[3 + 2] & 0x1F) << 3) + ((pszData[3 + 1] & 0xE0) >> 5)) & 0xFF) << 16;
                animalCardInfo.NationalID += (UInt64)((((pszData[3 + 1] & 0x0F) << 4) + ((pszData[3 + 0] & 0xF0) >> 4)) & 0xFF) << 8;
                animalCardInfo.NationalID += (UInt64)((((pszData[3 + 0] & 0x07) << 5) + ((pszData[3 - 1] & 0xF8) >> 3)) & 0xFF);

                // Works out to pszData[8] * 4 plus bits 5-6 of pszData[7]; for example, pszData[8]
                // = 0x01 and pszData[7] = 0x60 give 4 + 3 = 7.
                animalCardInfo.CountryID = (((pszData[3 + 5] & 0xC0) >> 6) << 8) + (((pszData[3 + 5] & 0x3F) << 2) + ((pszData[3 + 4] & 0x60) >> 5));
                // Gathers bits of pszData[9] to pszData[11] into a high part weighted by 256 and a
                // low part built from pszData[9] and pszData[10].
                animalCardInfo.Reserved = (((pszData[3 + 8] & 0x01) << 5) + ((pszData[3 + 7] & 0xF8) >> 3)) * 256 + (((pszData[3 + 7] & 0x04) << 5) + ((pszData[3 + 7] & 0x01) << 6) + ((pszData[3 + 6] & 0xFC) >> 2));

                // Each is a single flag taken from bit 1: DataBlock from pszData[9] and AnimalFlag
                // from pszData[11].
                animalCardInfo.DataBlock = (pszData[3 + 6] & 0x02) >> 1;
                animalCardInfo.AnimalFlag = (pszData[4 + 7] & 0x02) >> 1;

                return true;

            }
            else
                return false;
        }

        /// <summary>
        /// 读取HDX卡 从796标准中获取的动物识别代码检测通用格式
        /// </summary>
        /// <returns></returns>
        public static Boolean readAnimalTags_HDX(ref animalCard animalCardInfo)
        {
            int iRet = 0;
            byte[] pszData = new byte[255];

            // Always calls DeviceAPI.dll whatever NewModule holds, and uses the same field layout
            // as the FDX path above.
            iRet = EM125k_read(2, pszData);

            if (iRet == 0)
            {
                byte[] oData = new byte[8];            //s1+s2
                for (int n = 0; n < 8; n++)
                    oData[n] = pszData[n + 1];
                animalCardInfo.NationalID = BitConverter.ToUInt64(oData, 0);

                byte[] oData2 = new byte[2];
                for (int n = 0; n < 2; n++)
                    oData2[n] = pszData[n + 9];
                animalCardInfo.CountryID = BitConverter.ToInt16(oData2, 0);

                byte[] oData3 = new byte[2];
                for (int n = 0; n < 2; n++)
                    oData3[n] = pszData[n + 11];
                animalCardInfo.Reserved = BitConverter.ToInt16(oData3, 0);

                return true;
            }
            else
                return false;

        }

        /// <summary>
        /// HITAG卡读取
        /// </summary>
        /// <param name="page">读取页数 默认从0开始读取</param>
        /// <returns>返回读取的值</returns>
        public static Boolean EM125k_ReadHitag(int page, ref String HitagData)
        {
            int iRet = 0;
            int length = 0;
            byte[] pszData = new byte[255];
            // This call goes to the native import rather than back into this method, because its
            // second argument is a byte[] rather than a ref string.
            iRet = EM125k_ReadHitag(page, pszData);

            if (iRet == 0)
            {
                //定义有效数据长度  
                length = pszData[0];
                // Copies pszData[0] bytes; on failure HitagData is left exactly as passed in.
                for (int i = 0; i < length; i++)
                {
                    // The result is appended, not assigned, so pass an empty string. Bytes 1A 02
                    // become "1A02".
                    HitagData += pszData[i + 1].ToString("X2");
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// hitag写卡
        /// </summary>
        /// <param name="page">写入hitag卡页数</param>
        /// <returns>返回true or false</returns>
        public static Boolean EM125k_WriteHitag(int page, byte[] data)
        {
            int iRet = 0;

            // Page number and data go to the native call unchecked; the return only tells whether
            // the write reported success.
            iRet = EM125k_WriteHitagPage(page, data);

            if (iRet == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// EM4305卡读取
        /// </summary>
        /// <param name="page">卡片页面地址 默认从0开始 一页长度为4个byte</param>
        /// <param name="EM4305">返回读取的数据</param>
        /// <returns>返回true or false 表示成功读取或读取失败</returns>
        public static Boolean EM125k_ReadEM4305(int page, ref String EM4305)
        {
            int length = 0;
            int iRet = 0;
            byte[] pszData = new byte[255];

            iRet = EM125k_Read4305(page, pszData);

            if (iRet == 0)
            {
                //定义有效数据长度  
                length = pszData[0];
                for (int i = 0; i < length; i++)
                {
                    // Same append rule as the Hitag read: each byte adds two uppercase hex digits
                    // to what EM4305 already holds, and a failed read leaves it untouched.
                    EM4305 = EM4305 + pszData[i + 1].ToString("X2");
                }

                return true;
            }

            return false;
        }


        /// <summary>
        /// EM4305卡写入
        /// </summary>
        /// <param name="page">写入卡片的页面地址</param>
        /// <param name="EM4305">写入卡片的数据</param>
        /// <returns>返回true表示写入成功</returns>
        public static Boolean EM125k_WriteEM4305(int page, byte[] EM4305)
        {


            int iRet = 0;

            // Page and data are passed through unchecked; only a status of 0 counts as a
            // successful write.
            iRet = EM125k_Write4305(page, EM4305);


            if (iRet == 0)
            {
                return true;
            }



            return false;
        }






        /// <summary>
        /// 播放声音
        /// </summary>
        /// <returns></returns>
        public static bool PlaySound()
        {
            try
            {
                // A missing file plays nothing and still returns true; only an exception, such as
                // a file that cannot be played, gives false.
                if (File.Exists(RFID_LF.filePath))
                {
                    System.Media.SoundPlayer player = new System.Media.SoundPlayer(RFID_LF.filePath);
                    // Play returns at once and plays on another thread, so the caller is not held
                    // up while the sound runs.
                    player.Play();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// 判断是否为数字(是则返回True)
        /// </summary>
        /// <param name="strNumber"></param>
        /// <returns></returns>
        public static bool IsNumber(String strNumber)
        {
            // Matches whole numbers only, since the callers pass the text to int.Parse: "12"
            // matches, "12.5" and "" do not.
            Regex strRex = new Regex(@"^\d+$");
            return strRex.IsMatch(strNumber);
        }
    }
}
