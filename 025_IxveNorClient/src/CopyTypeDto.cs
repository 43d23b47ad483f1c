/*
 * Copy modes: Overwrite, the zero and default value, or Merge.
 */
namespace IxveNor.Client;

public enum CopyTypeDto
{
    Overwrite,

    Merge,
}
