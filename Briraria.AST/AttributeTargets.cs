using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Target specifier of an attribute section ("return:", "field:", ...). None, the default,
	/// means no target was written.
	/// </summary>
	[ComVisible(true), Serializable]
	public enum AttributeTargets
	{
		None = 0,
		Assembly,
		Event,
		Field,
		Indexer,
		Method,
		Module,
		Operator,
		Parameter,
		Property,
		ReturnValue,
		Type
	}
}
