#pragma warning disable 1699

using System.CodeDom.Compiler;
using System.Runtime.InteropServices;

[assembly: Guid("070c1365-0d63-40a4-bc4f-9048c5296b6f")]
