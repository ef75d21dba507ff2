/*
 * Checks a license file against this computer. LoadLicense must run first: it sets MachineId from
 * a SHA-512 hash of the processor id plus application version, falling back to the computer name,
 * and reads the signature line and a second line from the file. VerifyLicense then checks an RSA
 * signature over MachineId joined to that second line, using SHA-1 and the embedded public key,
 * and caches a pass in IsVerified.
 */
using System;
using System.IO;
using System.Management;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;

internal sealed class LicenseValidator
{
    public LicenseValidator()
    {
    }

    /// <summary>
    /// Holds only the public modulus and exponent, so it can verify signatures but cannot make
    /// them.
    /// </summary>
    internal static string PublicKeyXml = "<RSAKeyValue><Modulus>tpbnZT9ZJFA7/qh22X40Hy0PEI3oIAfCRW5PWZ3iNJpS3V84THK4cfmDRlnAcUKT" +
                                "MgYzXXKb8Xz0XsL4e1k8mePNID98Q2LxVWzQR6KWJ/n4J3gQzDM50eLGVNIJyEsO4ErE+ze9/" +
                                "iTC28BL8khV0C+qpm2Z8dAEBCLcTKdRS7jmZEovKA8QOhDhWbVluUFlZ4+BBG+Aqq7kaMK7Y0x" +
                                "8pt1aceKnFNbJJGpsliuRdJd39zb4RwTH3ucV+yqIpOyfdfRgKyoCLj9Gy9A+ptrgPBSdSeSWt" +
                                "Uj4r4WdDOtOdHYxn7azJtrIwbqsZ2oyHFH9HzDQCyxO4zAntjeyJ6Kw==</Modulus>" +
                                "<Exponent>AQAB</Exponent></RSAKeyValue>";
    /// <summary>
    /// Stays empty until LoadLicense runs, and an empty value never passes VerifyLicense.
    /// </summary>
    internal static string MachineId = string.Empty;
    internal static string SignatureHex = string.Empty;
    internal static string LicenseFilePath = @"SQLDog.txt";
    internal static bool IsVerified = false;

    static internal void InitRsaProvider()
    {
        RSACryptoServiceProvider RSAEncrypt = new RSACryptoServiceProvider();
        RSAEncrypt.ToXmlString(true);
        RSAEncrypt.ToXmlString(false);
    }

    static internal void LoadLicense()
    {
        try
        {
            MachineId = ComputeMachineHash();
        }
        catch
        {
            try
            {
                // If hashing throws, the plain computer name is used, so a signature made for the
                // hashed id will not match.
                MachineId = SystemInformation.ComputerName.ToString();
            }
            catch
            {
                MachineId = "ERROR"; // Should'nt happen.  Something is really wrong.
            }
        }

        try
        {
            using (StreamReader textFile = new StreamReader(LicenseFilePath))
            {
                SignatureHex = textFile.ReadLine();
                // The second file line becomes part of the signed text in VerifyLicense.
                SqlHelpers.LastError = textFile.ReadLine();
            }
        }
        catch (FileNotFoundException)
        {
            // That's fine.  There is no license file yet.
        }
        catch (Exception ex)
        {
            // Any read error other than a missing file clears MachineId, so the later check fails.
            MachineId = string.Empty;
            SqlHelpers.ShowError(ex.Message);
        }			
    }

    static internal bool VerifyLicense()
    {
        // Once passed, later calls skip the crypto work and never show a message.
        if (IsVerified == true) return true;

        bool VerifiedObject = false;
        try
        {
            RSACryptoServiceProvider RSADecrypt = new RSACryptoServiceProvider();
            RSADecrypt.FromXmlString(PublicKeyXml);
            byte[] Sig = HexToBytes(SignatureHex);
            // The signed bytes are UTF-16 text of the id followed by the second line; if the file
            // has one line, ReadLine gives null and only MachineId is signed.
            byte[] signThis = Encoding.Unicode.GetBytes(MachineId + SqlHelpers.LastError);
            VerifiedObject = RSADecrypt.VerifyData(signThis, new SHA1CryptoServiceProvider(), Sig);

            // An empty signature, as when no license file exists, fails without a message.
            if (VerifiedObject == false && SignatureHex != string.Empty)
            {
                // This message will appear only if someone tries to tamper with the key or hardware signature. It should never be seen otherwise.
                SqlHelpers.ShowError("The license key does not match this computer."); 
            }

            // Checked after verifying, so an empty id fails even when the signature matches.
            if (MachineId == string.Empty) 
            { 
                // SHOULD NEVER HAPPEN, but I'll put the check in place just to be safe
                VerifiedObject = false; 
            }
        }
        catch // Something really bad happened.  Usually means that 'key' is not even a Hex-encoded number. (E.g. tampering)
        {
            // Reached when, for example, the signature text is not valid hex; VerifiedObject stays
            // false.
            SqlHelpers.ShowError("The license key is not valid.");
        }
			
        if (VerifiedObject == true) { IsVerified = true; }
			
        return VerifiedObject;
    }

    private static byte[] HexToBytes(string hexString)
    {
        int NumberChars = hexString.Length;
        byte[] bytes = new byte[NumberChars / 2];
        // Two characters make one byte, so "0AFF" gives {0x0A, 0xFF}; with an odd length the last
        // Substring throws.
        for (int i = 0; i < NumberChars; i += 2) { bytes[i / 2] = Convert.ToByte(hexString.Substring(i, 2), 16); }
        return bytes;
    }

    public static string ComputeMachineHash()
    {
        string ProcessorId = string.Empty;
        ProcessorId = GetHardwareId();
        // The version is part of the hashed text, so a new version yields a different MachineId
        // and needs a new signature.
        ProcessorId += SqlHelpers.GetAppVersion();
				
        try
        {
            System.Security.Cryptography.SHA512CryptoServiceProvider Crypto = new System.Security.Cryptography.SHA512CryptoServiceProvider();
            // The 64-byte digest becomes 128 uppercase hex characters once the dashes are removed.
            return BitConverter.ToString(Crypto.ComputeHash(Encoding.Unicode.GetBytes(ProcessorId))).Replace("-", string.Empty);
        }
        catch
        {
            return "ERROR";	// should never happen
        }
    }

    public static string GetHardwareId()
    {
        string result = string.Empty;
        try
        {
            ManagementClass mangnmt = new ManagementClass("Win32_Processor");
            ManagementObjectCollection mcol = mangnmt.GetInstances();

            foreach (ManagementObject strt in mcol)
            {
                // Only the first processor's id is kept; a WMI failure leaves the result empty and
                // falls back to the computer name below.
                if (result == string.Empty) //take only the first value
                {
                    result = strt.Properties["ProcessorId"].Value.ToString();
                }
            }
        }
        catch
        {
        }
			
        if (result == string.Empty)		// Should never happen, but in case it does...
        {
            try
            {
                result += SystemInformation.ComputerName.ToString(); //Get the computer name			
            }
            catch
            {
            }
        }
        return result;
    }

    /// <summary>
    /// Returns the serial number of the first board flagged as a hosting board, with dots removed,
    /// or an empty string when none is found.
    /// </summary>
    public static string GetSerialNumber()
    {
        //Mainboard Serial Number
        ManagementClass mangnmt = new ManagementClass("Win32_BaseBoard");
        ManagementObjectCollection mcol = mangnmt.GetInstances();
        string result = string.Empty;
        foreach (ManagementObject strt in mcol)
        {
            //take only the first value of a hosting board
            if (result == string.Empty && (bool)strt["HostingBoard"])
            {
                result = strt["SerialNumber"].ToString();
            }
            // Each management object is disposed after it is read.
            strt.Dispose();
        }
        result = result.Replace(".", string.Empty);
        return result;
    }    
}
