/*
 * Keeps a license key string and a first-use time in the registry and checks them against a policy
 * code. Each value is TripleDES-encrypted with the default key and IV and written twice: once as
 * produced, and once byte-reversed under a second location, so either copy can be rebuilt from the
 * other. RegKeyToPolicyCode derives a separate key and IV from three characters of the key string
 * and decrypts a Base64 string spelled by its other characters. setLicense writes a new key and
 * first-use time, and checkLicense reads both back, repairs missing copies and compares elapsed
 * days with the limit that getDays reads from the policy code.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Linq;
using Microsoft.Win32;

namespace BriefClips
{
    internal class AppSecurity
    {
        /// <summary>
        /// These are return codes of setLicense: 1 means a timed key that is already stored, 2
        /// means the key gives no valid policy code, and 0 means the key was written.
        /// </summary>
        internal const int SAMEKEY = 1;
        internal const int INVALIDKEY = 2;

        /// <summary>
        /// This key is used whenever a null key is passed to tripleDESEncrypt or tripleDESDecrypt,
        /// so every registry value here is encrypted with it and changing it leaves stored values
        /// undecryptable.
        /// </summary>
        private static byte[] defKey = { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08,
                                       0x09, 0x0A, 0x0B, 0x0C, 0x0D, 0x0E, 0x0F, 0x10,
                                       0x11, 0x12, 0x13, 0x14, 0x15, 0x16, 0x17, 0x18 };

        /// <summary>
        /// This IV is paired with defKey in the same way, used whenever the IV argument is null.
        /// </summary>
        private static byte[] defIVector = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

        #region certificate related functions

        /// <summary>
        /// The generated key is cloned before Clear is called on the provider, so the caller gets
        /// its own array.
        /// </summary>
        public static byte[] tripleDESGenKey()
        {
            TripleDESCryptoServiceProvider tripleDesCryptoService;
            byte[] key;

            tripleDesCryptoService = new TripleDESCryptoServiceProvider();
            tripleDesCryptoService.GenerateKey();
            key = (byte[])tripleDesCryptoService.Key.Clone();
            tripleDesCryptoService.Clear();

            return key;
        }

        /// <summary>
        /// The generated IV is cloned before Clear is called on the provider, the same as for the
        /// key.
        /// </summary>
        public static byte[] tripleDESGenIV()
        {
            TripleDESCryptoServiceProvider tripleDesCryptoService;
            byte[] IV;

            tripleDesCryptoService = new TripleDESCryptoServiceProvider();
            tripleDesCryptoService.GenerateIV();
            IV = (byte[])tripleDesCryptoService.IV.Clone();
            tripleDesCryptoService.Clear();

            return IV;
        }

        public static byte[] tripleDESEncrypt(string Data)
        {
            return tripleDESEncrypt(Data, null, null);
        }

        public static string tripleDESDecrypt(byte[] Data)
        {
            return tripleDESDecrypt(Data, null, null);
        }

        /// <summary>
        /// The text is encoded as UTF-16 and encrypted with the provider's default mode and
        /// padding, so the output length is rounded up to whole 8-byte blocks; for example, "hi" is
        /// 4 bytes and comes out as 8. With fixed key and IV the same text always gives the same
        /// bytes, which setLicense relies on.
        /// </summary>
        public static byte[] tripleDESEncrypt(string Data, byte[] Key, byte[] IV)
        {
            try
            {
                MemoryStream memoryStream;
                TripleDESCryptoServiceProvider tripleDesCryptoService;
                ICryptoTransform cryptoTransform;
                CryptoStream cryptoStream;
                byte[] dataInBytes, encryptedData;

                memoryStream = new MemoryStream();
                tripleDesCryptoService = new TripleDESCryptoServiceProvider();
                cryptoTransform = tripleDesCryptoService.CreateEncryptor((Key == null ? defKey : Key), (IV == null ? defIVector : IV));
                cryptoStream = new CryptoStream(memoryStream, cryptoTransform, CryptoStreamMode.Write);

                dataInBytes = new UnicodeEncoding().GetBytes(Data);
                cryptoStream.Write(dataInBytes, 0, dataInBytes.Length);
                // FlushFinalBlock writes the padded last block; ToArray before it would miss that
                // block.
                cryptoStream.FlushFinalBlock();
                encryptedData = memoryStream.ToArray();

                cryptoStream.Close();
                memoryStream.Close();
                cryptoTransform.Dispose();

                return encryptedData;
            }
            catch(CryptographicException crex)
            {
                MessageBox.Show(crex.Message);
                return null;
            }
        }

        /// <summary>
        /// The output buffer is sized to the ciphertext, which is never shorter than the plaintext.
        /// The padding bytes that are not filled stay zero, decode to '\0' characters and are
        /// trimmed; for example, 8 bytes of ciphertext for "hi" leave 4 zero bytes, which become
        /// two '\0' characters. A wrong key or bad padding raises CryptographicException, which
        /// returns null.
        /// </summary>
        public static string tripleDESDecrypt(byte[] Data, byte[] Key, byte[] IV)
        {
            try
            {
                MemoryStream memoryStream;
                TripleDESCryptoServiceProvider tripleDesCryptoService;
                ICryptoTransform cryptoTransform;
                CryptoStream cryptoStream;
                byte[] dataInBytes;

                memoryStream = new MemoryStream(Data);
                tripleDesCryptoService = new TripleDESCryptoServiceProvider();
                cryptoTransform = tripleDesCryptoService.CreateDecryptor((Key == null ? defKey : Key), (IV == null ? defIVector : IV));
                cryptoStream = new CryptoStream(memoryStream, cryptoTransform, CryptoStreamMode.Read);

                dataInBytes = new byte[Data.Length];
                cryptoStream.Read(dataInBytes, 0, dataInBytes.Length);

                memoryStream.Close();
                cryptoStream.Close();
                cryptoTransform.Dispose();

                return new UnicodeEncoding().GetString(dataInBytes).TrimEnd(new char[] { '\0' });
            }
            catch (CryptographicException)
            {
                return null;
            }
        }

        /// <summary>
        /// The whole 24-byte key and 8-byte IV are fixed functions of key[0..2]. If the caller
        /// supplies those three bytes, they are used as they are. If they are all zero, they are
        /// drawn from a Random seeded with randseed, so the same seed repeats the same bytes.
        /// </summary>
        internal static void createTripleDesKeyAndIV(ref byte[] key, ref byte[] IV, int randseed)
        {
            if (key == null)
            {
                key = new byte[24];
            }

            if (IV == null)
            {
                IV = new byte[8];
            }

            // RegKeyToPolicyCode always fills the first three bytes from the key string before
            // calling here, so on that path this branch and randseed are not used.
            if (key[0] == 0 && key[1] == 0 && key[2] == 0)
            {
                Random random = new Random(randseed);

                for (int i = 0; i < 3; i++)
                {
                    // The parity of a random draw picks which of two ranges the byte comes from.
                    // Next's upper bound is exclusive, so the ranges are 49–56 and 65–89.
                    if ((random.Next(1, 1000)) % 2 == 0)
                    {
                        if (i > 0)
                        {
                            do
                            {
                                // Each byte after the first is redrawn until it differs from the
                                // byte before it by at least 2.
                                key[i] = (byte)random.Next(49, 57);
                            } while (Math.Abs(key[i] - key[i - 1]) < 2);
                        }
                        else
                        {
                            key[i] = (byte)random.Next(49, 57);
                        }
                    }
                    else
                    {
                        if (i > 0)
                        {
                            do
                            {
                                key[i] = (byte)random.Next(65, 90);
                                // A draw of 0x4F is replaced with 0x58 here but with 0x45 for the
                                // first byte.
                                if (key[i] == 0x4F)
                                {
                                    key[i] = 0x58;
                                }
                            } while (Math.Abs(key[i] - key[i - 1]) < 2);
                        }
                        else
                        {
                            key[i] = (byte)random.Next(65, 90);
                            if (key[i] == 0x4F)
                            {
                                key[i] = 0x45;
                            }
                        }
                    }
                }
            }

            // The rest of the key repeats the three seed bytes in a fixed order. For seed bytes a,
            // b, c, the first nine key bytes are a b c a c b c a b.
            key[3] = key[0];
            key[4] = key[2];
            key[5] = key[1];
            key[6] = key[2];
            key[7] = key[0];
            key[8] = key[1];
            key[9] = key[2];
            key[10] = key[1];
            key[11] = key[0];
            key[12] = key[2];
            key[13] = key[0];
            key[14] = key[2];
            key[15] = key[1];
            key[16] = key[1];
            key[17] = key[2];
            key[18] = key[1];
            key[19] = key[0];
            key[20] = key[2];
            key[21] = key[2];
            key[22] = key[1];
            key[23] = key[0];

			// The IV is built from the seed bytes in the same way. For seed bytes a, b, c it is b
			// a c b c a a b.
			IV[0] = key[1];
			IV[1] = key[0];
			IV[2] = key[2];
			IV[3] = key[1];
			IV[4] = key[2];
			IV[5] = key[0];
			IV[6] = key[0];
			IV[7] = key[1];
        }

        /// <summary>
        /// After the dashes are removed, characters 11, 1 and 5 become the key seed bytes, in that
        /// order; casting a char to byte keeps its low 8 bits. The other 22 characters from the
        /// start are read in pairs to spell a Base64 ciphertext, which is then decrypted with the
        /// derived key and IV. The string needs at least 25 characters without dashes, or the
        /// indexing throws.
        /// </summary>
        internal static string RegKeyToPolicyCode(string rk)
        {
            byte[] key = new byte[24];
            byte[] IV = new byte[8];
            string rkWithoutSeparators = rk.Replace("-", "");
            char[] rkArray = rkWithoutSeparators.ToCharArray();

            key[0] = (byte)rkArray[11];
            key[1] = (byte)rkArray[1];
            key[2] = (byte)rkArray[5];

            createTripleDesKeyAndIV(ref key, ref IV, 0);

            char[] reg32 = new char[22];
            int indx = 0;
            int ctr = 0;
            while (indx < 22)
            {
                // The seed positions are skipped; none are next to each other, so one increment is
                // enough. The 22 characters taken fill positions 0–24, minus the three skipped.
                if (ctr == 1 || ctr == 5 || ctr == 11)
                {
                    ctr++;

                }

                reg32[indx] = rkArray[ctr];
                indx++; ctr++;
            }

            StringBuilder sb = new StringBuilder();
            // Each pair gives at most one Base64 character. Two uppercase letters give the first
            // letter, uppercase then 1–7 gives the lowercase letter, and a leading digit gives
            // that digit. S9, P8, C8, C9 and D8 give '/', '+', 'O', 'o' and '0'. Any other pair
            // gives nothing. The 8 and 9 after a letter never mean lowercase, which leaves them
            // free for these pairs. For example, "AB" gives 'A' and "A3" gives 'a'.
            for (int j = 0; j < 22; j += 2)
            {
                if (char.IsUpper(reg32[j]) && char.IsUpper(reg32[j + 1]))
                {
                    sb.Append(reg32[j]);
                }
                else if (char.IsUpper(reg32[j]) && reg32[j + 1] >= '1' && reg32[j + 1] <= '7')
                {
                    sb.Append(char.ToLower(reg32[j]));
                }
                else if (char.IsDigit(reg32[j]))
                {
                    sb.Append(reg32[j]);
                }
                else if (reg32[j] == 'S' && reg32[j + 1] == '9')
                {
                    sb.Append('/');
                }
                else if (reg32[j] == 'P' && reg32[j + 1] == '8')
                {
                    sb.Append('+');
                }
                else if (reg32[j] == 'C' && reg32[j + 1] == '8')
                {
                    sb.Append('O');
                }
                else if (reg32[j] == 'C' && reg32[j + 1] == '9')
                {
                    sb.Append('o');
                }
                else if (reg32[j] == 'D' && reg32[j + 1] == '8')
                {
                    sb.Append('0');
                }
            }

            // When all 11 pairs give a character, adding '=' makes 12 characters, which decode to
            // 8 bytes, exactly one TripleDES block. When fewer pairs give a character, the length
            // is not a multiple of 4 and decoding fails.
            sb.Append('=');
            byte[] encryptedBytes;
            try
            {
                encryptedBytes = Convert.FromBase64String(sb.ToString());
            }
            catch (FormatException)
            {
                // A key whose characters give no policy code has none.
                return null;
            }

            // A wrong derived key or bad padding makes this null, which isPolicyCodeValid rejects.
            string policyCode = tripleDESDecrypt(encryptedBytes, key, IV);

            return policyCode;
        }

        /// <summary>
        /// If all four registry values are absent, this is a first run: a trial key and the current
        /// time are stored and true is returned. Otherwise each missing copy is rebuilt from its
        /// partner by reversing it, and then the non-reversed copies are decrypted to get the key
        /// string and first-use time.
        /// </summary>
        internal static bool checkLicense()
        {
            byte[] rk1 = (byte[])Microsoft.Win32.Registry.GetValue(BriefClips.Properties.Resources.RK1, "", null);
            byte[] rk2 = (byte[])Microsoft.Win32.Registry.GetValue(BriefClips.Properties.Resources.RK2, BriefClips.Properties.Resources.RKValue, null);

            byte[] tk1 = (byte[])Microsoft.Win32.Registry.GetValue(BriefClips.Properties.Resources.TK1, "", null);
            byte[] tk2 = (byte[])Microsoft.Win32.Registry.GetValue(BriefClips.Properties.Resources.TK2, BriefClips.Properties.Resources.TKValue, null);

            if (rk1 == null && rk2 == null && tk1 == null && tk2 == null)
            {
                //first instance of program is run
                FirstRun();
                return true;
            }
            else
            {
                if (rk1 == null)
                {
                    if (rk2 != null)
                    {
                        // The copy is reversed back to the stored order of the missing value
                        // before it is written.
                        rk1 = (byte[])rk2.Clone();
                        reverseBytes(ref rk1);
                        Microsoft.Win32.Registry.SetValue(BriefClips.Properties.Resources.RK1, "", rk1, RegistryValueKind.Binary);
                    }
                }
                if (rk2 == null)
                {
                    if (rk1 != null)
                    {
                        rk2 = (byte[])rk1.Clone();
                        reverseBytes(ref rk2);
                        Microsoft.Win32.Registry.SetValue(BriefClips.Properties.Resources.RK2, BriefClips.Properties.Resources.RKValue, rk2, RegistryValueKind.Binary);
                    }
                }

                if (tk1 == null)
                {
                    if (tk2 != null)
                    {
                        tk1 = (byte[])tk2.Clone();
                        reverseBytes(ref tk1);
                        Microsoft.Win32.Registry.SetValue(BriefClips.Properties.Resources.TK1, "", tk1, RegistryValueKind.Binary);
                    }
                }
                if (tk2 == null)
                {
                    if (tk1 != null)
                    {
                        tk2 = (byte[])tk1.Clone();
                        reverseBytes(ref tk2);
                        Microsoft.Win32.Registry.SetValue(BriefClips.Properties.Resources.TK2, BriefClips.Properties.Resources.TKValue, tk2, RegistryValueKind.Binary);
                    }
                }
            }
            // The non-reversed copies are decrypted directly. getRK and getFUT read the reversed
            // copies and reverse them first.
            string rk1DataStr = tripleDESDecrypt(rk2, null, null);
            string tk2DataStr = tripleDESDecrypt(tk2, null, null);

            // The time was stored as the decimal text of DateTime.ToBinary by FirstRun or
            // setLicense.
            DateTime firstUsedTime = DateTime.FromBinary(Convert.ToInt64(tk2DataStr));

            string policyCode = RegKeyToPolicyCode(rk1DataStr);

            TimeSpan timeInUse = DateTime.Now.Subtract(firstUsedTime);

            // The unlimited code is accepted before the format check, so it does not need to match
            // the C3 form.
            if (policyCode == BriefClips.Properties.Resources.UnlimitedKeyCode)
            {
                return true;
            }
            return isPolicyCodeValid(policyCode) && !timeLimitExpired(policyCode, timeInUse);
        }

        /// <summary>
        /// A day count of -1, from 'U', never expires. Otherwise the limit expires only when
        /// strictly more days have passed; for example, 'A' gives 15, so 15.5 days is expired and
        /// exactly 15 is not.
        /// </summary>
        private static bool timeLimitExpired(string policyCode, TimeSpan TimeInUse)
        {
            int days = getDays(policyCode);

            if (days == -1)
            {
                return false;
            }

            if (TimeInUse.TotalDays > (days))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The trial key and the current time are stored in the same layout as in setLicense: first
        /// the plain encrypted copy, then the reversed copy. reverseBytes hands back a new array,
        /// so the copy already written keeps its order.
        /// </summary>
        private static void FirstRun()
        {
            //store RK r and time t in Registry

            //encrypt RK string using TripleDES and store in registry
            byte[] rk = tripleDESEncrypt(BriefClips.Properties.Resources.TrialKey, null, null);

            //create backup
            Microsoft.Win32.Registry.SetValue(BriefClips.Properties.Resources.RK2, BriefClips.Properties.Resources.RKValue, rk, RegistryValueKind.Binary);
            //create alias
            reverseBytes(ref rk);
            Microsoft.Win32.Registry.SetValue(BriefClips.Properties.Resources.RK1, "", rk, RegistryValueKind.Binary);

            DateTime dt = DateTime.Now;
            //encrypt current time using TripleDES and store in registry
            byte[] t = tripleDESEncrypt(dt.ToBinary().ToString(), null, null);

            //create backup
            Microsoft.Win32.Registry.SetValue(BriefClips.Properties.Resources.TK2, BriefClips.Properties.Resources.TKValue, t, RegistryValueKind.Binary);
            //create alias
            reverseBytes(ref t);
            Microsoft.Win32.Registry.SetValue(BriefClips.Properties.Resources.TK1, "", t, RegistryValueKind.Binary);
        }

        /// <summary>
        /// The bytes are swapped pairwise from both ends on the clone, and the clone replaces the
        /// caller's reference. {1,2,3} becomes {3,2,1}; an odd middle element stays in place, and
        /// an empty array stays empty.
        /// </summary>
        private static void reverseBytes(ref byte[] bytes)
        {
            // The reversed bytes go into a copy, so an array that the registry handed out, or
            // has just stored, keeps its order.
            bytes = (byte[])bytes.Clone();
            int i = 0;
            int j = bytes.Length - 1;
            while (i < bytes.Length / 2)
            {
                byte temp;
                temp = bytes[i];
                bytes[i] = bytes[j];
                bytes[j] = temp;
                i++;
                j--;
            }
        }

        /// <summary>
        /// The lengths are compared first, then the bytes in order. Two empty arrays compare equal.
        /// </summary>
        private static bool compareByteArray(ref byte[] arr1, ref byte[] arr2)
        {
            if (arr1.Length != arr2.Length)
            {
                return false;
            }
            for (int i = 0; i < arr1.Length; i++)
            {
                if (arr1[i] != arr2[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A valid code is exactly three characters: "C3", then a digit, a letter A–H, or 'U'.
        /// </summary>
        internal static bool isPolicyCodeValid(string policyCode)
        {
            if (string.IsNullOrEmpty(policyCode))
            {
                return false;
            }

            if (policyCode.Length != 3 ||
                policyCode.Substring(0, 2) != @"C3" ||
                !(char.IsDigit(policyCode[2]) || (policyCode[2] >= 'A' && policyCode[2] <= 'H') || policyCode[2] == 'U'))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The third character maps to days as follows: '1'–'9' give that number, '0' gives 10, and
        /// A–H give 15 to 50 in steps of 5, so 'C' gives 25. 'U' gives -1, meaning no limit, and
        /// any other character gives 0. Callers check isPolicyCodeValid first, so the code is at
        /// least three characters long here.
        /// </summary>
        internal static int getDays(string policyCode)
        {
            int days = 0;
            if (char.IsDigit(policyCode[2]) && policyCode[2] != '0')
            {
                days = int.Parse(policyCode[2].ToString());
            }
            else
            {
                switch (policyCode[2])
                {
                    case '0':
                        days = 10;
                        break;
                    case 'A':
                        days = 15;
                        break;
                    case 'B':
                        days = 20;
                        break;
                    case 'C':
                        days = 25;
                        break;
                    case 'D':
                        days = 30;
                        break;
                    case 'E':
                        days = 35;
                        break;
                    case 'F':
                        days = 40;
                        break;
                    case 'G':
                        days = 45;
                        break;
                    case 'H':
                        days = 50;
                        break;
                    case 'U':
                        days = -1;
                        break;
                    default:
                        break;
                }
            }
            return days;
        }

        /// <summary>
        /// An invalid policy code returns 2. A 'U' key is always stored with a fresh first-use time
        /// and returns 0. A timed key returns 1 if either stored copy already matches its
        /// encryption, so re-entering the same key does not reset its clock. Otherwise it is stored
        /// and the clock is restarted.
        /// </summary>
        internal static int setLicense(string rk)
        {
            //get policycode from regkey
            string policyCode = RegKeyToPolicyCode(rk);


            if (isPolicyCodeValid(policyCode))
            {
                byte[] rk2 = tripleDESEncrypt(rk, null, null);
                // rk1 becomes the reversed partner of rk2, matching how the two locations are
                // written elsewhere.
                byte[] rk1 = (byte[])rk2.Clone();

                reverseBytes(ref rk1);

                int days = getDays(policyCode);
                if (days == -1)
                {
                    //update rk%
                    Microsoft.Win32.Registry.SetValue(BriefClips.Properties.Resources.RK2, BriefClips.Properties.Resources.RKValue, rk2, RegistryValueKind.Binary);
                    Microsoft.Win32.Registry.SetValue(BriefClips.Properties.Resources.RK1, "", rk1, RegistryValueKind.Binary);

                    //get current time t
                    DateTime t1 = DateTime.Now;

                    long binT = t1.ToBinary();

                    //encrypt current time using TripleDES and update registry
                    byte[] t = tripleDESEncrypt(binT.ToString(), null, null);

                    Microsoft.Win32.Registry.SetValue(BriefClips.Properties.Resources.TK2, BriefClips.Properties.Resources.TKValue, t, RegistryValueKind.Binary);
                    reverseBytes(ref t);
                    Microsoft.Win32.Registry.SetValue(BriefClips.Properties.Resources.TK1, "", t, RegistryValueKind.Binary);
                    return 0;
                }
                else
                {
                    byte[] rk3 = (byte[])Microsoft.Win32.Registry.GetValue(BriefClips.Properties.Resources.RK1, "", null);
                    byte[] rk4 = (byte[])Microsoft.Win32.Registry.GetValue(BriefClips.Properties.Resources.RK2, BriefClips.Properties.Resources.RKValue, null);

                    // Encryption is deterministic, so the same key string gives the same bytes as
                    // the stored ones.
                    if (compareByteArray(ref rk3, ref rk1) || compareByteArray(ref rk4, ref rk2))
                    {
                        return 1;
                    }
                    else
                    {
                        //update rk%
                        Microsoft.Win32.Registry.SetValue(BriefClips.Properties.Resources.RK2, BriefClips.Properties.Resources.RKValue, rk2, RegistryValueKind.Binary);
                        Microsoft.Win32.Registry.SetValue(BriefClips.Properties.Resources.RK1, "", rk1, RegistryValueKind.Binary);

                        //get current time t
                        DateTime dt2 = DateTime.Now;
                        long binT = dt2.ToBinary();

                        //encrypt current time using TripleDES and update registry
                        byte[] t = tripleDESEncrypt(binT.ToString(), null, null);

                        Microsoft.Win32.Registry.SetValue(BriefClips.Properties.Resources.TK2, BriefClips.Properties.Resources.TKValue, t, RegistryValueKind.Binary);
                        reverseBytes(ref t);
                        Microsoft.Win32.Registry.SetValue(BriefClips.Properties.Resources.TK1, "", t, RegistryValueKind.Binary);
                        return 0;
                    }
                }
            }
            else
            {
                return 2;
            }
        }

        /// <summary>
        /// The reversed copy is read and reversed back before decrypting. The result is null when
        /// that copy is absent.
        /// </summary>
        internal static string getRK()
        {
            byte[] rk1 = (byte[])Microsoft.Win32.Registry.GetValue(BriefClips.Properties.Resources.RK1, "", null);
            if (rk1 == null)
            {
                return null;
            }

            reverseBytes(ref rk1);
            return tripleDESDecrypt(rk1, null, null);
        }

        /// <summary>
        /// The reversed time copy is read and restored the same way. DateTime.MinValue is returned
        /// when it is absent.
        /// </summary>
        internal static DateTime getFUT()
        {
            byte[] t = (byte[])Microsoft.Win32.Registry.GetValue(BriefClips.Properties.Resources.TK1, "", null);
            if (t == null)
            {
                return DateTime.MinValue;
            }
            reverseBytes(ref t);
            return DateTime.FromBinary(Convert.ToInt64(tripleDESDecrypt(t, null, null)));
        }

        #endregion
    }
}
