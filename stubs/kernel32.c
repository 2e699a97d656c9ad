/* Stand-in for Windows' KERNEL32.DLL: only the member OmniCrypt imports. */
#include <string.h>

int RtlZeroMemory(void *destination, int length)
{
	memset(destination, 0, length);
	return 1;
}
