using System.Runtime.CompilerServices;

// 016 (digiSerial) builds the directory entries, identity and download options from the bytes it reads.
[assembly: InternalsVisibleTo("Valnenix.digiSerial")]
