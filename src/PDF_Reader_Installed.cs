/*
 * Asks the Windows shell, through AssocQueryString in Shlwapi.dll, for the executable registered
 * to open .pdf files and returns its path. It throws InvalidOperationException when the
 * association cannot be read. The query runs twice: first with no buffer to learn the needed
 * length, then with a buffer of that size.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Utilities
{
	public class PDF_Reader_Installed		// 03/26/18, 03/28/18
	{
		/// <summary>
		/// Flag values passed to the native call; only NONE is used here.
		/// </summary>
		[System.Flags]
		enum AssocF : uint
		{
			NONE =					0x00000000,
			INIT_NOREMAPCLSID =		0x00000001,
			INIT_BYEXENAME =		0x00000002,
			OPEN_BYEXENAME =		0x00000002,
			INIT_DEFAULTTOSTAR =	0x00000004,
			INIT_DEFAULTTOFOLDER =	0x00000008,
			NOUSERSETTINGS =		0x00000010,
			NOTRUNCATE =			0x00000020,
			VERIFY =				0x00000040,
			REMAPRUNDLL =			0x00000080,
			NOFIXUPS =				0x00000100,
			IGNOREBASECLASS =		0x00000200,
			INIT_IGNOREUNKNOWN =	0x00000400,
			INIT_FIXEDPROGID =		0x00000800,
			ISPROTOCOL =			0x00001000,
			INITFORFILE =			0x00002000
			}

		/// <summary>
		/// Values go straight to native code, so member order matters: counting on from COMMAND = 1
		/// makes EXECUTABLE equal 2.
		/// </summary>
		enum AssocStr
			{
			COMMAND =				1,
			EXECUTABLE,
			FRIENDLYDOCNAME,
			FRIENDLYAPPNAME,
			NOOPEN,
			SHELLNEWVALUE,
			DDECOMMAND,
			DDEIFEXEC,
			DDEAPPLICATION,
			DDETOPIC,
			INFOTIP,
			QUICKTIP,
			TILEINFO,
			CONTENTTYPE,
			DEFAULTICON,
			SHELLEXTENSION,
			DROPTARGET,
			DELEGATEEXECUTE,
			SUPPORTEDURIPROTOCOLS,
			PROGID,
			APPID,
			APPPUBLISHER,
			APPICONREFERENCE,
			MAX
			}

		[DllImport("Shlwapi.dll", CharSet = CharSet.Auto, SetLastError = true)]

		static extern uint AssocQueryString(AssocF flags, AssocStr str, string pszAssoc, string pszExtra, [Out] StringBuilder pszOut, ref uint pcchOut);

		public static string PDF_reader_installed()
			{
			uint pcchOut = 0;

			// With a null buffer, a successful call returns S_FALSE and sets pcchOut to the needed
			// character count; any other result is treated as failure.
			uint hResult = AssocQueryString(AssocF.NONE, AssocStr.EXECUTABLE, ".pdf", null, null, ref pcchOut);

			if (hResult != 1) // S_FALSE = 1
				{
				throw new InvalidOperationException(
					"Could not determine associated string" + Environment.NewLine +
					"Unable to get the required buffer length" + Environment.NewLine +
					"Error code: " + hResult);
				}

			StringBuilder pszOut = new StringBuilder((int)pcchOut);
			hResult = AssocQueryString(AssocF.NONE, AssocStr.EXECUTABLE, ".pdf", null, pszOut, ref pcchOut);

			if (hResult != 0) // S_OK
				{
				throw new InvalidOperationException(
					"Could not determine associated string" + Environment.NewLine +
					"Error code: " + hResult);
				}

			return pszOut.ToString();
			}
		}
	}
