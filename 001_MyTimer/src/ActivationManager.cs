/*
 * Decides the licence state from two binary files under the common application-data folder and
 * registers a key through a web request. Check tests a machine-bound registration file first, then
 * a dated trial file kept in a VER subfolder; on a first run it creates the trial file. A posts
 * the key to a server and compares the reply with MD5 hashes built from characters of the key; on
 * a match it writes the registration file. The registration file stores an MD5 of a disk serial
 * plus the computer name, so it is only valid on the machine that wrote it.
 */
using System;
using System.IO;
using System.Text;
using System.Net;
using System.Windows.Forms;

using System.Security.Cryptography;
using System.Management;

namespace WindowsFormsApplication1
{
	public class ActivationManager
	{
		/// <summary>
		/// Names the subfolder that holds the trial file, so each VER value has its own trial file.
		/// </summary>
		const string VER = "P300";
		/// <summary>
		/// Remaining trial days: 0 until SetEval sets 30 or CEFF recomputes it during IsEval.
		/// </summary>
		private int evalDaysLeft = 0;

	 	public ActivationManager() { }
	 	
		public int A(string key)
		{
			// Any key whose length is not 19 is rejected before the network is used.
			if (key.Length != 19) return 0;
			
			string regKeyHead;
			string evalKeyHead;
			string serverOkKeyHead;
			// Each expected reply is the lowercase MD5 hex of two chosen key characters plus a
			// fixed suffix, so the server's 32-character answer can be compared with it directly.
			string cs_info = this.CMD5(string.Concat(key[0], key[1], "ICR"));
			regKeyHead = this.CMD5(string.Concat(key[2], key[5], "CN"));
			evalKeyHead = this.CMD5(string.Concat(key[6], key[7], "KU"));
			serverOkKeyHead = this.CMD5(string.Concat(key[10], key[11], "CR"));
			
			// Прверяем валидный ли ключ.
			HttpWebRequest req = (HttpWebRequest) WebRequest.Create("http://clockstudio.example/reg/elvovo/activation.php");
		    byte[] data = Encoding.UTF8.GetBytes("i_key=" + key);
		    
		    req.Method = "POST";
		    req.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
		    req.ContentLength = data.Length;
		    
		    // Получаем ответ
		    Stream reqStream = null;
		    HttpWebResponse webResp;
		    
		    try
		    {
			    reqStream = req.GetRequestStream();
			    reqStream.Write(data, 0, data.Length);		        
			    // An exception from opening the stream, writing or getting the response, including
			    // an HTTP error status, gives result 1.
			    webResp = (HttpWebResponse) req.GetResponse();
		    }
	        catch
	        {
	        	// Сетевая ошибка
	        	return 1;
	        }
	        finally
	        {
	        	// Всегда закрываем поток ввода;
	            if (reqStream != null)
	           	reqStream.Close();
	        }
	        
			// Декодируем экспортированный потом в кодировке UTF-8
		    Encoding utf_8     = Encoding.GetEncoding("utf-8");
		    
		    Stream      respStream = webResp.GetResponseStream();
		    
			StreamReader readStr = new StreamReader(respStream, utf_8);
	        char[] read_buffer = new char[255];
	        // Only the first 32 characters are compared, the length of an MD5 hex string; a
	        // shorter reply leaves '\0' in the unfilled slots and can't match.
	        int count = readStr.Read(read_buffer, 0, 255);
	        string strRes = new string(read_buffer, 0, 32);
    	        
	        // Создаём регистрационный ключ
	        if (string.Equals(strRes, serverOkKeyHead))
	        {
	        	SetKey(key);
	        	return 10;
	        }

	        // This reply gets the same code as a network failure, so the form shows the connection
	        // message.
	        if (string.Equals(strRes, regKeyHead))
	        {	
	        	return 1;
	        }
        	// Активируем как только что активированное ключом приложение
        	if (string.Equals(strRes, evalKeyHead))
	        {
	        	return 2;
	        }
			
			return 0;
		}
		
		/// <summary>
		/// Returns "9426" when the registration file is valid and "6249" while the trial runs or
		/// when a first run starts one; if a trial file exists but has expired, it returns "X__X".
		/// The registration check comes first, so a registered machine ignores the trial.
		/// </summary>
		public string Check()
		{
		    string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

		    if (IsReg())
		    {
		    	return "9426";
		    }
		    
		    if (IsEval())
		    {
		    	return "6249";
		    }
	
		    if (IsNew())
		    {	    	
		    	// CreateDirectory also creates missing parent folders.
		    	if (!Directory.Exists(folderPath + "\\DrameVik\\" + VER))
		    	{
		        	Directory.CreateDirectory(folderPath + "\\DrameVik\\" + VER);
		        }
		        
		        SetEval();
		        return "6249";
		    }
		    
		    return "X__X";   
		}
		
		public void SetKey(string key)
		{
		    string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
		    // This file lies outside the VER subfolder, so it is shared by every VER.
		    string fileName = folderPath + "\\DrameVik\\" + "reg.dat";
		    // The key argument is not written; the file receives the machine hash from GVK, which
		    // IsReg compares later.
		    WriteKeyFile(fileName);
		}
		
		public void SetEval()
		{
		    string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
		    string fileName = folderPath + "\\DrameVik\\" + VER + "\\" + "reg.dat";
		    WriteEvalFile(fileName);
		    
		    // 30 matches the t + et total that CEFF uses.
		    evalDaysLeft = 30;
		}
		
		public int GetDaysLeft()
		{
			return evalDaysLeft;
		}

		// Существует ли файл "C:\ProgramData\DrameVik\P300\reg.dat" ?
		public bool IsNew()
		{
		    string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
		    string fileName = folderPath + "\\DrameVik\\" + VER + "\\" + "reg.dat";

		    return File.Exists(fileName) ? false : true;		    
		}

		// Существует ли файл "C:\ProgramData\DrameVik\reg.dat" и верен ли ключ?
		public bool IsReg()
		{				
		    string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
		    string fileName = folderPath + "\\DrameVik\\" + "reg.dat";

		    if (!File.Exists(fileName)) return false; // Нету.
			if (!CKFF(fileName)) return false;
			return true;
		}
		
		// Существует ли файл "C:\ProgramData\DrameVik\P300\reg.dat" и действителен ли пробный период?
		public bool IsEval()
		{				
		    string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
		    string fileName = folderPath + "\\DrameVik\\" + VER + "\\" + "reg.dat";

		    if (!File.Exists(fileName)) return false; // Нету.
			if (!CEFF(fileName)) return false;				
			return true;
		}
		
		// Чтение файла ключа
	    private bool CKFF(string path)
	    {
	        // The file is valid only when the first Int32 is 0x2200 and the following string
	        // equals a fresh GVK hash, so it fails on another machine or disk. A file shorter than
	        // four bytes makes ReadInt32 throw EndOfStreamException.
	        int tag = 0; 			// Тег корректного файла (8704)
	        string uKeyH = "";  	// Хэш ключа активации	    	
	    	FileStream file = File.OpenRead(path);	        
	        BinaryReader reader = new BinaryReader(file);
	        
	        tag = reader.ReadInt32();
	        
	        if (tag == 0x2200) // 8704
	        {
	        	// Читаем параметры и возвращаем результат
	            uKeyH = reader.ReadString();
	            reader.Close();
	        	file.Close();
	            if (CKFP(uKeyH)) return true;	            
	        }
	        
	        reader.Close();
	        file.Close();
	        return false;
	    }
	    
		// Чтение файла демо-периода
	    private bool CEFF(string path)
	    {
	        // t + et gives 30 days. If the stored date is 10 days before today, td is 10,
	        // evalDaysLeft becomes 20 and the result is true; at td 30 it returns false with 0
	        // days. Math.Abs also counts dates earlier than the stored one as elapsed time.
	        int tag = 0; 		// Тег корректного файла (4078)
	        double d = 0;		// Дата первого запуска	    	
	        int t = 15;			// Пробный период триала, дней        
	        int et = 15;		// Длительность действия предыдущего пробного периода, дней  
	        double td = 0;		// Текущая дата в относительном формате
	        
	        FileStream file = File.OpenRead(path);
	        BinaryReader reader = new BinaryReader(file);

	        tag = reader.ReadInt32();
	        
	        if (tag == 4078)
	        {
	        	// Читаем и сверяем дату первого запуска
	            d = reader.ReadDouble();
	            td = Math.Abs(DateTime.Today.ToOADate() - d);
	            
	            evalDaysLeft = Math.Max((int) Math.Truncate(t + (double) et - td), 0);

	            if (td < t + et) return true;
	        }
	        
	        return false;
	    }
	    
	    private bool CKFP(string key)
	    {
	    	if (GVK() == key) return true;
	    	return false;
	    }

	    // Запись файла с датой пробного периода
	    private void WriteEvalFile(string path)
	    {
	        // File.Create overwrites any existing file; the layout is an Int32 tag of 4078
	        // followed by the date as a double, read back in that order by CEFF.
	        FileStream file = File.Create(path);
	        
	        BinaryWriter writer = new BinaryWriter(file);
	        
	        writer.Write(4078); // GEF data
	        writer.Write(DateTime.Today.ToOADate());
	        
	        writer.Close();
	        file.Close();
	    }

	    // Запись файла ключа
	    private void WriteKeyFile(string path)
	    {
	        FileStream file = File.Create(path);
	        
	        BinaryWriter writer = new BinaryWriter(file);
	        
	        // BinaryWriter.Write(string) adds a length prefix, which ReadString in CKFF expects.
	        writer.Write(0x2200); // KEY data      
	        writer.Write(GVK());
	        
	        writer.Close();
	        file.Close();
	    }
	    
	    private string GVK()
	    {
	    	// Binds registration to the machine: a new disk serial or a renamed computer changes
	    	// the hash, and IsReg then fails.
	    	string shdd = "";
	    	string cread = "";
	    	string ukeyh = "";

	    	// Считываем серийник жёсткого диска
	    	shdd = GetSHDD();
	    	// Считываем значение
	    	cread = Environment.MachineName;	    	
		    ukeyh = this.CMD5(shdd + cread);
	    	// Шифруем значение
	    	return ukeyh;
	    }

	    private string GetSHDD()
	    {
	    	// Windows NT major version 5 or lower queries Win32_PhysicalMedia and later versions
	    	// query Win32_DiskDrive. The first instance with a non-null SerialNumber is used, and
	    	// a fixed string is used when none has one.
	    	OperatingSystem os = Environment.OSVersion;
	    	string os_namespace = "";

	    	if (os.Platform == PlatformID.Win32NT)
	    	{
	    		if (os.Version.Major <= 5)
	    		{
	    			os_namespace = @"Win32_PhysicalMedia";
	    		}
	    		else
	    		{
	    			os_namespace = @"Win32_DiskDrive";
	    		}
	    	}
	    	
    		var searcher = new ManagementClass(os_namespace);
    		string serialNumber = "";

		    foreach (ManagementObject wmi_HD in searcher.GetInstances()) 
		    {
		    	if (wmi_HD["SerialNumber"] != null)
		    	{
		    		serialNumber = (wmi_HD["SerialNumber"]).ToString();
		    		break;
		    	}
		    }
		    
		    if (serialNumber == "")
		    {
		    	serialNumber = "4321123443211234214343213412";
		    }
		    return serialNumber;	
	    }
	    
	    private string CMD5(string input)
	    {
			// The result is 32 lowercase hex characters, two for each hash byte through {0:x2};
			// e.g. byte 10 becomes "0a".
			MD5 md5 = System.Security.Cryptography.MD5.Create();
	    	byte[] bytesInput = Encoding.UTF8.GetBytes(input);
		    
		    byte[] hash = md5.ComputeHash(bytesInput);
		    string retHash = "";
		    
		    for (int i = 0; i < hash.Length; i++)
		    {
	            retHash += string.Format("{0:x2}", hash[i]);
		    }
		    
		    return retHash;
	    }
	}
}
