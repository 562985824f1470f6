/*
 * Reads the phone number at offset 0 and the message text at offset 4 of the native SMS block, as
 * new strings on each read.
 */
using CentralServer;
using System;
using VMS.Shared;

namespace CentralServer
{
	public class SmsData : SmsDataNativeBase
	{
		public unsafe string Text
		{
			get
			{
				return new string((char*)*(int*)((nint)base.m_pData + 4));
			}
		}

		public unsafe string PhoneNumber
		{
			get
			{
				return new string((char*)*(int*)base.m_pData);
			}
		}

		public SmsData()
		{
		}
	}
}
