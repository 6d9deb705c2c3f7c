/*
 * Stand-in for Windows' Shlwapi.dll, built as libShlwapi.so so that Mono finds it for
 * PDF_Reader_Installed's DllImport. It exports only AssocQueryString, as that class calls it.
 *
 * Windows' registry of file associations is replaced by a plain text table whose path the
 * environment variable SHLWAPI_ASSOCIATIONS names: one `extension executable` line for each
 * association, e.g. `.pdf /usr/bin/evince`. Lines that name another extension are passed over.
 */

#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define S_OK				0x00000000u
#define S_FALSE				0x00000001u
#define E_POINTER			0x80004003u
#define HRESULT_NO_ASSOCIATION	0x80070483u

/* Copies the executable associated with extension into executable; returns 0 when the table has
   none. */
static int find_association(const char *extension, char *executable, size_t size)
{
	const char *table_path = getenv("SHLWAPI_ASSOCIATIONS");
	char line[4096];
	int found = 0;
	FILE *table;

	if ((table_path == NULL) || (extension == NULL))
		return 0;

	table = fopen(table_path, "r");
	if (table == NULL)
		return 0;

	while ((!found) && (fgets(line, sizeof(line), table) != NULL))
	{
		char *name = line + strspn(line, " \t");
		size_t name_length = strcspn(name, " \t\r\n");
		char *value = name + name_length;
		size_t value_length;

		value += strspn(value, " \t");
		value_length = strcspn(value, "\r\n");

		if ((name_length == strlen(extension)) &&
			(strncasecmp(name, extension, name_length) == 0) &&
			(value_length > 0) &&
			(value_length < size))
		{
			memcpy(executable, value, value_length);
			executable[value_length] = '\0';
			found = 1;
		}
	}

	fclose(table);
	return found;
}

/* With a null pszOut, sets *pcchOut to the length needed, terminator included, and returns
   S_FALSE; with a buffer, copies the executable into it and returns S_OK. */
unsigned int AssocQueryString(unsigned int flags, unsigned int str, const char *pszAssoc,
	const char *pszExtra, char *pszOut, unsigned int *pcchOut)
{
	char executable[4096];
	unsigned int needed;

	(void)flags;
	(void)str;
	(void)pszExtra;

	if (!find_association(pszAssoc, executable, sizeof(executable)))
		return HRESULT_NO_ASSOCIATION;

	needed = (unsigned int)strlen(executable) + 1;

	if (pszOut == NULL)
	{
		*pcchOut = needed;
		return S_FALSE;
	}

	if (*pcchOut < needed)
	{
		*pcchOut = needed;
		return E_POINTER;
	}

	memcpy(pszOut, executable, needed);
	*pcchOut = needed;
	return S_OK;
}
