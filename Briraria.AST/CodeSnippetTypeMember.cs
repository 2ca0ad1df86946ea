namespace Briraria.AST {

	using System;
	using System.Runtime.InteropServices;

	[
        Serializable (),
	ClassInterface(ClassInterfaceType.AutoDispatch),
	ComVisible(true)
	]
	public class CodeSnippetTypeMember : CodeTypeMember {
		
		string text;

		public CodeSnippetTypeMember ()
		{
		}

		public CodeSnippetTypeMember (string text)
		{
			this.text = text;
		}

		public string Text {
			get { return text; }
			set { text = value; }
		}

		protected override Object DeepCopy (Object o)
		{
			base.DeepCopy (o);
			CodeSnippetTypeMember cts = (CodeSnippetTypeMember) o;
			// A string is immutable, so the copy shares the same text, null included.
			cts.Text = text;
			return o;
		}
	}
}
