using System;
using Microsoft.VisualBasic;
using Valnenix.System;

namespace Valnenix.digiSerial{
/// <summary>
/// Memory size constants: 256-byte pages, 256 pages per block giving 65,536-byte blocks, and a
/// 127-block file limit.
/// </summary>
internal sealed class Memory
{
	internal const int PageSize = 0x100;
	internal const int BlockPageCount = 0x100;
	internal const int BlockSize = BlockPageCount * PageSize;
	internal const int MaxBlocksPerFile = 127;
	internal const int AnalysisFilePageOffset = 128;
}

}
