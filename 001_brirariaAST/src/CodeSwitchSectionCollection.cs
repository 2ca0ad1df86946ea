using System.Collections;
namespace Briraria.AST{
	/// <summary>
	/// Represents a list of switch sections
	/// </summary>
	public partial class CodeSwitchSectionCollection:CollectionBase{
	}

	/// <summary>
	/// Pairs one set of case labels with the statements they share. Both are null until assigned.
	/// </summary>
	public partial class CodeSwitchSection{
	}
	
	/// <summary>
	/// Represents a list of switch labels
	/// </summary>
	public partial class CodeSwitchLabelCollection:CollectionBase{
	}
	
	public partial class CodeSwitchLabel{
	}
}
