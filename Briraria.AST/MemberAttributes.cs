using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Modifiers of a type member. Every modifier is a bit of its own, so a member can carry any
	/// set of them and the generator prints each one it finds.
	/// </summary>
	[ComVisible(true), Serializable, Flags]
	public enum MemberAttributes
	{
		Abstract = 0x0001,
		Final = 0x0002,
		Static = 0x0004,
		Override = 0x0008,
		Const = 0x0010,
		Virtual = 0x0020,
		Sealed = 0x0040,
		ReadOnly = 0x0080,
		Volatile = 0x0100,
		Unsafe = 0x0200,
		External = 0x0400,
		/// <summary>
		/// Only read as (a &amp; ScopeMask) == Abstract, meaning a member without a body; it must
		/// not hold Override or New.
		/// </summary>
		ScopeMask = Abstract | Final | Static | Const,
		New = 0x0800,
		Overloaded = 0x1000,
		VTable = 0x2000,
		VTableMask = New | Overloaded | VTable,
		Public = 0x010000,
		Private = 0x020000,
		Assembly = 0x040000,
		Family = 0x080000,
		FamilyAndAssembly = 0x100000,
		FamilyOrAssembly = 0x200000,
		ProtectedOrInternal = 0x400000,
		ProtectedAndInternal = 0x800000,
		AccessMask = Public | Private | Assembly | Family | FamilyAndAssembly | FamilyOrAssembly | ProtectedOrInternal | ProtectedAndInternal,
		/// <summary>
		/// Aspect or advice woven per object instead of per class; never printed.
		/// </summary>
		InstanceLevel = 0x1000000
	}
}
