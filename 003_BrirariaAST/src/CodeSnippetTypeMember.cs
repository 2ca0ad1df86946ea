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
			// Text must be non-null here, or NullReferenceException is thrown. string.Clone
			// returns the same instance.
			cts.Text = (string) text.Clone ();
			return o;
		}
	}
}
