/*
 * Converts a binary pattern file into a text record file: ST_W reads the file in 2000-byte chunks,
 * fills one stSendRecode per chunk and passes it to DataToBuf, which renders the header fields,
 * the chunk and an optional checksum as one line of uppercase hex text. The command and the
 * checksum switch come from the constructor and are the same for every record.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace BRIRIVIO
{
public class RecordMake
{
	/// <summary>
	/// Holds the fields of one record; ST_W reuses a single instance and changes only NowRecord,
	/// DataSize and PatternData between lines.
	/// </summary>
	private struct stSendRecode
	{
		public string StartCode;
		public string ID;
		public string Command;
		public int PatternNo;
		public string PatternName;
		public string PatternExt;
		public int FileSize;
		public int TopRecord;
		public int EndRecord;
		public int NowRecord;
		public int DataSize;
		public Byte[] PatternData;
	}

	private const int DAT_SIZE = 2000;

	private char[] Chr_work = new char[4];
	private string strCmd;
	private bool blChkSum;
	private string strPnotemp;

	public RecordMake(string pCmd, bool pChkSum)
	{
		strCmd = pCmd;
		blChkSum = pChkSum;
	}

	//****************************************************************************
	//機　　能： パターンレコード作成
	//引　　数： string pDatPath,string pName,string pID,string pRecPath
	//返　　値： 0: 正常 1:パターンが無い 2:パターンの容量が０ 3:エラー
	//****************************************************************************
	public int ST_W(string pDatPath, string pName, string pID, string pRecPath)
	{
		string textDat;

		string textRecord;
		int iResult;
		int DatSize;

		System.IO.FileStream datStream = null;
		System.IO.StreamWriter ScmStream = null;

		stSendRecode typeSendRec = default(stSendRecode);

		iResult = -1;

		try
		{
			textDat = pDatPath + "\\" + pName;
			if (!System.IO.File.Exists(textDat))
			{
				iResult = 1;
			}
			else
			{
				datStream = new System.IO.FileStream(textDat,
				System.IO.FileMode.Open, System.IO.FileAccess.Read);
				if (datStream.Length == 0)
				{
					datStream.Close();
					iResult = 2;
				}
				else
				{
					ScmStream = new System.IO.StreamWriter(pRecPath);

					typeSendRec.StartCode = "<";
					typeSendRec.ID = pID;
					typeSendRec.Command = strCmd;
					typeSendRec.PatternNo = 0;
					typeSendRec.PatternName = pName.Substring(0, pName.IndexOf("."));
					typeSendRec.PatternExt = "";
					typeSendRec.FileSize = (int)datStream.Length;
					typeSendRec.TopRecord = 1;
					// EndRecord is the chunk count rounded up: a 4500-byte file gives 4500 / 2000
					// = 2, plus 1 for the remainder, so 3.
					typeSendRec.EndRecord = (int)datStream.Length / DAT_SIZE;
					if (datStream.Length % DAT_SIZE != 0)
					{
						typeSendRec.EndRecord++;
					}

					typeSendRec.NowRecord = 1;
					typeSendRec.DataSize = DAT_SIZE;

					DatSize = typeSendRec.FileSize;

					// Full chunks are written while more than 2000 bytes remain, so the last chunk
					// is handled below even when it is exactly 2000 bytes; for 4500 bytes this
					// writes records 1 and 2 and leaves 500.
					while (0 < (DatSize - DAT_SIZE))
					{
						typeSendRec.PatternData = new Byte[DAT_SIZE];
						datStream.Read(typeSendRec.PatternData, 0, DAT_SIZE);

						textRecord = DataToBuf(typeSendRec);
						ScmStream.WriteLine(textRecord);

						typeSendRec.NowRecord++;
						DatSize -= DAT_SIZE;
					}

					typeSendRec.DataSize = DatSize;
					// A fresh zeroed buffer makes the bytes after DataSize in the last record come
					// out as zeros.
					typeSendRec.PatternData = new Byte[DAT_SIZE];
					datStream.Read(typeSendRec.PatternData, 0, DatSize);
					textRecord = DataToBuf(typeSendRec);
					ScmStream.WriteLine(textRecord);

					ScmStream.Close();
					datStream.Close();

					iResult = 0;
				}
			}
		}
		catch
		{
			// The files opened before the failure are closed.
			ScmStream?.Close();
			datStream?.Close();
			// Any exception ends in result 3, including a pName without a dot, where IndexOf
			// returns -1 and Substring throws.
			iResult = 3;
		}

		return iResult;
	}

	private string DataToBuf(stSendRecode pRec)
	{
		Byte[] byBuf = new Byte[DAT_SIZE];
		string txtBuf;
		Byte chkSum;

		txtBuf = pRec.StartCode;
		txtBuf += pRec.ID;
		txtBuf += pRec.Command;
		txtBuf += string.Format("{0,0:X4}", pRec.PatternNo);

		// Only the first 16 bytes of the name are emitted, as 32 hex digits; shorter names are
		// padded with 00.
		System.Text.Encoding.ASCII.GetBytes(pRec.PatternName, 0, pRec.PatternName.Length, byBuf, 0);
		for (int iLoop = 0; iLoop < 16; iLoop++)
		{
			if (byBuf[iLoop] != 0)
			{
				txtBuf += string.Format("{0,0:X2}", byBuf[iLoop]);
			}
			else
			{
				txtBuf += "00";
			}
		}

		byBuf = new Byte[DAT_SIZE];
		System.Text.Encoding.ASCII.GetBytes(pRec.PatternExt, 0, pRec.PatternExt.Length, byBuf, 0);
		for (int iLoop = 0; iLoop < 3; iLoop++)
		{
			txtBuf += string.Format("{0,0:X2}", byBuf[iLoop]);
		}

		txtBuf += string.Format("{0,0:X8}", pRec.FileSize);
		txtBuf += string.Format("{0,0:X2}", pRec.TopRecord);
		txtBuf += string.Format("{0,0:X4}", pRec.EndRecord);
		txtBuf += string.Format("{0,0:X4}", pRec.NowRecord);
		txtBuf += string.Format("{0,0:X4}", pRec.DataSize);

		// All 2000 data bytes are emitted as 4000 hex digits, whatever DataSize says.
		for (int iLoop = 0; iLoop < DAT_SIZE; iLoop++)
		{
			if (pRec.PatternData[iLoop] != 0)
			{
				txtBuf += string.Format("{0,0:X2}", pRec.PatternData[iLoop]);
			}
			else
			{
				txtBuf += "00";
			}
		}

		for (int iLoop = 0; iLoop < 4; iLoop++)
		{
			txtBuf += "0";
		}

		// Every character code after the leading start code is added into a byte, wrapping modulo
		// 256, and the sum is then inverted: a sum of 0x1234 keeps 0x34 and becomes 0xCB, appended
		// as "CB".
		chkSum = 0;
		for (int iLoop = 1; iLoop < txtBuf.Length; iLoop++)
		{
			chkSum += (Byte)txtBuf[iLoop];
		}
		chkSum = (Byte)~chkSum;

		if (blChkSum == true)
		{
			txtBuf += string.Format("{0,0:X1}", (Byte)((chkSum & 0xF0) >> 4));
			txtBuf += string.Format("{0,0:X1}", (Byte)(chkSum & 0xf));
		}

		return txtBuf;
	}
}
}
