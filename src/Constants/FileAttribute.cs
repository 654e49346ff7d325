/*
 * Win32 directory attribute bit 0x10; test it with a bitwise AND.
 */
namespace Agent.Constants
{
  public static  class FileAttribute
    {
		public const int FILE_ATTRIBUTE_DIRECTORY = 0x00000010;
	}
}
