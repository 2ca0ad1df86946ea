using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Reflection;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using Briraria.AST;
using Briraria.Utils;
using AttributeTargets = Briraria.AST.AttributeTargets;

namespace Briraria.CodeGeneration {

	public class BrirariaCodeGenerator
	{
		/// <summary>
		/// When true, GenerateCompileUnit, GenerateNamespace and GenerateType print progress lines
		/// to the console; these go to Console directly and never into the generated text.
		/// </summary>
		bool debug ;

		/// <summary>
		/// Indenting wrapper around the caller's writer, created by InitOutput. It stays null until
		/// an entry point has run, and Output, Indent and every generator rely on it being set.
		/// </summary>
		IndentedTextWriter output; 
		/// <summary>
		/// Options for the current run. InitOutput stores defaults here when given null, so after
		/// it runs this is never null; GenerateType reads BlankLinesBetweenMembers and
		/// GenerateConditionStatement reads ElseOnClosing from it.
		/// </summary>
		CodeGeneratorOptions options;
		/// <summary>
		/// Member being written inside GenerateType, assigned just before that member's generator
		/// is called.
		/// </summary>
		CodeTypeMember currentMember;
		/// <summary>
		/// Type being written. GenerateType saves the previous value, sets this, and restores it
		/// afterwards, so while a nested type is written it names the inner type and the
		/// IsCurrent... properties answer for that inner type. It is null outside any type.
		/// </summary>
		CodeTypeDeclaration currentType;
        /// <summary>
        /// When true, GenerateStatement, GenerateTypeStart, GenerateNamespaceStart and
        /// GenerateNamespaceEnd wrap their output in #line directives that point back at the node's
        /// source location.
        /// </summary>
        bool pragma;

		public bool Debug {
			set
			{
				debug = value;				
			}
			get
			{
				return debug ;
			}
		}

        public bool Pragma
        {
            set
            {
                pragma = value;
            }
            get
            {
                return pragma;
            }
        }

  
		public BrirariaCodeGenerator ()
		{
			Debug = false;  
		}

		/// <summary>
		/// Gets current CodeTypeMember.
		/// </summary>  
		protected CodeTypeMember CurrentMember {
			get {
				return currentMember;
			}
		}

		/// <summary>
		/// Gets the name of currenly generating member (null if there is no current type).
		/// </summary>
		protected string CurrentMemberName {
			get {
				if (currentType == null)
					return null;
				else
					return currentMember.Name;
			}
		}

		/// <summary>
		/// Gets the name of currenly generating type (null if there is no current type).
		/// </summary>
		protected string CurrentTypeName {
			get {
				if (currentType == null)
					return null;
				else
					return currentType.Name;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating the indent (number of tabs).
		/// </summary>
		protected int Indent {
			// Reads and writes the IndentedTextWriter's level. The writer puts one copy of
			// options.IndentString per level at the start of each new line, so a change takes
			// effect on the next line begun, not on the line already in progress.
			get {  return output.Indent;	}
			set {  output.Indent=value;					  }
		}

		/// <summary>
		/// Determines if currently generation member is a class.
		/// </summary>
		protected bool IsCurrentClass {
			get {
				if (currentType == null)
					return false;
				else
					return currentType.IsClass;
			}
		}
    
		/// <summary>
		/// Determines if currently generation member is a delegate.
		/// </summary>
		protected bool IsCurrentDelegate {
			get {
				// An is test yields false for null, so outside any type this is false without a
				// separate null check.
				return currentType is CodeTypeDelegate;
			}
		}

		/// <summary>
		/// Determines if currenly generating type is an enum.
		/// </summary>
		protected bool IsCurrentEnum {
			get {
				if (currentType == null)
					return false;
				else
					return currentType.IsEnum;
			}
		}

		/// <summary>
		/// Determines if currenly generating type is an interface.
		/// </summary>
		protected bool IsCurrentInterface {
			get {
				if (currentType == null)
					return false;
				else
					return currentType.IsInterface;
			}
		}

		/// <summary>
		/// Determines if currenly generating type is a struct.
		/// </summary>
		protected bool IsCurrentStruct {
			get {
				if (currentType == null)
					return false;
				else
					return currentType.IsStruct;
			}
		}

		/// <summary>
		/// Gets the token for the null keyword.
		/// </summary>
		protected string NullToken {
			get {
				return "null";
			}
		}

		/// <summary>
		/// Gets the CodeGeneratorOptions.
		/// </summary>
		protected CodeGeneratorOptions Options {
			get {
				return options;
			}
		}

		/// <summary>
		/// Exposes the indenting writer typed as a plain TextWriter; writes made through it still
		/// receive the indentation.
		/// </summary>
		protected TextWriter Output {
			get {
				return output;
			}
		}

		//
		// Expressions
		//
    
		protected void GenerateArrayCreateExpression (CodeArrayCreateExpression expression)
		{	
			// Two shapes are produced: with initializers the element count becomes the size and
			// the items follow in braces; without them an explicit size is written.
			Output.Write ("new ");
			CodeExpressionCollection init = expression.Initializers;
			CodeTypeReference type = expression.CreateType;
			
			// With three initializers over int this gives new int[3] { and then the items one
			// level deeper, separated by a comma and a line break, followed by }.
			if (init.Count > 0) {

				OutputType (type);
				Output.Write ("[" + init.Count + "]");
				Output.WriteLine (" {");
				Indent++;
				OutputExpressionList (init, true);
				Indent--;
				Output.Write ("}");

			} else {
				// The type reference is followed down ArrayElementType to its innermost element,
				// so only that element name precedes the size, as in new int[n]. SizeExpression,
				// when set, takes precedence over the numeric Size.
				CodeTypeReference elementType = type.ArrayElementType;

				while (elementType != null)
				{
					type = elementType;
					elementType = elementType.ArrayElementType;
				}
				OutputType (type);
				Output.Write ('[');
				CodeExpression sizeExpression = expression.SizeExpression;
				if (sizeExpression != null)
					GenerateExpression (sizeExpression);
				else
					Output.Write (expression.Size);
				Output.Write ("]");
			}
		}
    
		protected void GenerateBaseReferenceExpression (CodeBaseReferenceExpression expression)
		{
			Output.Write ("base");
		}
    
		protected void GenerateCastExpression (CodeCastExpression expression)
		{
			// The target type and the operand each get their own parentheses and the whole cast is
			// wrapped once more, so it binds the same wherever it lands: casting a + b to int
			// writes ((int)(a + b)).
			Output.Write ("((");
			OutputType (expression.TargetType);
			Output.Write (")(");
			GenerateExpression (expression.Expression);
			Output.Write ("))");
		}
    
		/// <summary>
		///  Generates code for the CodeCompileUnit Element.
		/// </summary>
		protected virtual void GenerateCompileUnit (CodeCompileUnit compileUnit)
		{
			if ( debug ) {				
				Console.WriteLine("Generating code from compile unit " + compileUnit.SourceLocation.FileName);
			}

			// Parts are written in a fixed order: header banner, using directives, assembly
			// attributes, types declared directly in the unit, then namespaces. Top-level types
			// are written unconditionally, while each namespace is filtered by source file inside
			// GenerateNamespace.
			GenerateCompileUnitStart (compileUnit);

			foreach (CodeNamespaceImport import in compileUnit.Imports)
				GenerateNamespaceImport (import);		

			CodeAttributeDeclarationCollection attributes = compileUnit.AssemblyCustomAttributes;
			if (attributes.Count > 0)
				OutputAttributeDeclarations (compileUnit.AssemblyCustomAttributes);

			foreach (CodeTypeDeclaration type in compileUnit.Types)
				GenerateType (type);
			
			foreach (CodeNamespace n in compileUnit.Namespaces)
				GenerateNamespace (n, compileUnit, false);

			GenerateCompileUnitEnd (compileUnit);
		}

		/// <summary>
		///  Generates code at the start of the CodeCompileUnit.
		/// </summary>
		protected virtual void GenerateCompileUnitStart (CodeCompileUnit compileUnit) 
		{

			// Writes a five-line banner through GenerateComment and then a blank line; the version
			// text comes from Utility.VersionInfo.
			GenerateComment (new CodeComment ("------------------------------------------------------------------------------"));
			GenerateComment (new CodeComment ("     Generated by Briraria version " + Utility.VersionInfo()));
			GenerateComment (new CodeComment ("     This code is auto-generated. Changes to this file may cause incorrect"));
			GenerateComment (new CodeComment ("     behavior and will be lost if the code is regenerated."));
			GenerateComment (new CodeComment ("------------------------------------------------------------------------------"));
			Output.WriteLine ();
		} 


		/// <summary>
		/// Answers whether a namespace holds anything from the given file: true when the namespace
		/// itself, any nested namespace whose location matches (searched recursively), or any of
		/// its own types was declared there. Nested namespaces without a SourceLocation are not
		/// searched. Matching is plain string equality, so a null SourceFileName matches only
		/// locations whose FileName is also null.
		/// </summary>
		private bool IsNestedInSourceFile(CodeNamespace ns, string SourceFileName)
		{
			if (ns.SourceLocation != null && SourceFileName == ns.SourceLocation.FileName) 
				return true;

			// Namespaces is enumerated as a dictionary, and only values that are CodeNamespace
			// instances are examined.
			if ((ns.Namespaces != null) && (ns.Namespaces.Count != 0))
			{
				IDictionaryEnumerator d = ns.Namespaces.GetEnumerator();
				while (d.MoveNext())
				{
					if (d.Value is CodeNamespace) 
					{
						CodeNamespace nested = (CodeNamespace) d.Value;
						if (nested.SourceLocation != null) 
						{
							if (SourceFileName == nested.SourceLocation.FileName) 
								return true;
							if (IsNestedInSourceFile(nested, SourceFileName))							
								return true;
						}
					}
				}
			}

			// A null type enumerator is treated as a namespace with no types.
			IEnumerator e = ns.GetTypeEnumerator ();
			if (e != null)
			while (e.MoveNext ())
				if (e.Current is CodeTypeDeclaration) 
				{
					CodeTypeDeclaration type = (CodeTypeDeclaration) e.Current;
					if (type.SourceLocation != null && SourceFileName == type.SourceLocation.FileName)
						return true;
				}

			return false;
		}

		/// <summary>
		///  Generates code for the CodeNamespace
		/// </summary>
		protected virtual void GenerateNamespace (CodeNamespace ns, CodeCompileUnit ccu, bool IsNested)
		{
			if (debug) {
				Console.WriteLine("Generating namespace " + ns.Name);	
			}

			// SourceFileName comes from the compile unit and is used twice: to skip whole
			// namespaces that hold nothing from this file, and below to write only the types
			// declared in it. Skipping happens before anything is written, so a filtered namespace
			// leaves no comments, braces or imports behind.
			string SourceFileName = null;
			if (ccu.SourceLocation != null) 
				SourceFileName = ccu.SourceLocation.FileName;

			if (!IsNestedInSourceFile(ns, SourceFileName))
			{
				return;
			}

			foreach (CodeCommentStatement comment in ns.Comments)
				GenerateCommentStatement (comment);

			// Comments on the namespace are written before its opening line, while its using
			// directives go inside the block.
			GenerateNamespaceStart(ns, IsNested);
		
			foreach (CodeNamespaceImport import in ns.Imports) 
				GenerateNamespaceImport (import);
			Output.WriteLine();

			// Nested namespaces are passed IsNested true so their short Name is written rather
			// than FullName, and each is filtered by file again in its own call. They are written
			// before this namespace's own types.
			if (ns.Namespaces != null) 
			{
				foreach (CodeNamespace n in ns.Namespaces.Values)
					GenerateNamespace(n , ccu, true);
			}

			IEnumerator e = ns.GetTypeEnumerator ();
			if (e != null)
			while (e.MoveNext ())
				if (e.Current is CodeTypeDeclaration) 
				{
					CodeTypeDeclaration type = (CodeTypeDeclaration) e.Current;
					// Types from other files are skipped even though the namespace as a whole was
					// kept.
					if (type.SourceLocation != null && SourceFileName == type.SourceLocation.FileName)
						GenerateType (type);
				}
			
			GenerateNamespaceEnd(ns);
		}
    
		/// <summary>
		///  Generates code for the CodeCompileUnitEnd
		/// </summary>
		protected virtual void GenerateCompileUnitEnd (CodeCompileUnit compileUnit) 
		{				} 


		/// <summary>
		/// Writes new D(target.Method) or, with no target object, new D(Method); the method name is
		/// written as given.
		/// </summary>
		protected void GenerateDelegateCreateExpression (CodeDelegateCreateExpression expression)
		{
			Output.Write ("new ");
			OutputType (expression.DelegateType);
			Output.Write ('(');
			CodeExpression targetObject = expression.TargetObject;
			if (targetObject != null) {
				GenerateExpression (targetObject);
				Output.Write ('.');
			}
			Output.Write (expression.MethodName);
			Output.Write (')');
		}


		/// <summary>
		/// Writes checked(expr); GenerateUnCheckedExpression produces unchecked(expr) the same way.
		/// </summary>
		protected void GenerateCheckedExpression (CodeCheckedExpression e)
		{
			Output.Write ("checked(");
			GenerateExpression (e.Expression);
			Output.Write(")");
		}


		protected void GeneratePointerMemberAccessExpression (CodePointerMemberAccessExpression e)
		{
			GenerateExpression (e.Expression);
			Output.Write ("->");
			OutputIdentifier (e.FieldName);
		}

		/// <summary>
		/// Generates code for the specified parameter declaration expression.
		/// </summary>
		protected virtual void GenerateParameterDeclarationExpression (CodeParameterDeclarationExpression e)
		{
			// Attributes come first, then params, then the direction. In is left out, so only Out
			// and Ref add a keyword: an Out parameter x of type int writes out int x.
			if (e.CustomAttributes.Count > 0)
				OutputAttributeDeclarations (e.CustomAttributes);
			
			// The params text has a space on both sides, which also separates it from a preceding
			// attribute block.
			if (e.IsParam)
				Output.Write (" params ");

			if ( e.Direction != FieldDirection.In )
				OutputDirection (e.Direction);

			OutputType (e.Type);
			Output.Write (' ');
			Output.Write (e.Name); 
		}
    
		/// <summary>
		/// Generates code for the specified primitive expression.
		/// </summary>
		protected void GeneratePrimitiveExpression (CodePrimitiveExpression e)
		{
			// The literal form is chosen from PrimitiveType, not from the runtime type of Value.
			// For the numeric and Bool kinds, Value must therefore hold exactly the matching CLR
			// type, because unboxing to any other type throws InvalidCastException; an Int32 kind
			// holding a long fails, for instance.
			switch ( e.PrimitiveType)
			{
				case Primitive.Null:
					Output.Write (NullToken);
					break;
				case Primitive.String:
					// Verbatim strings go through QuoteSnippetStringVerbatimStyle and all others
					// through the C-style quoter; those methods define the exact escapes.
					if (e.IsVerbatimString)
						Output.Write(QuoteSnippetStringVerbatimStyle((string)e.Value));
					else
						Output.Write(QuoteSnippetString(e.GetStringValue()));
					break;
				case Primitive.Char:
					// Control characters, the backslash and both quote marks become escape
					// sequences inside single quotes, so a newline is written '\n' and a backslash
					// '\\'. Any other character is written literally between single quotes.
					switch( e.GetCharValue() )
					{
						case '\0':
							Output.Write("'\\0'");
							break;
						case '\a':
							Output.Write("'\\a'");
							break;
						case '\b':
							Output.Write("'\\b'");
							break;
						case '\n':
							Output.Write("'\\n'");
							break;
						case '\t':
							Output.Write("'\\t'");
							break;
						case '\v':
							Output.Write("'\\v'");
							break;
						case '\r':
							Output.Write("'\\r'");
							break;
						case '\\':
							Output.Write("'\\\\'");
							break;
						case '\f':
							Output.Write("'\\f'");
							break;
						case '"':
							Output.Write("'\\\"'");
							break;
						case '\'':
							Output.Write("'\\''");
							break;
						default:
							Output.Write("'" + e.GetCharValue().ToString() + "'");
							break;
					}
					break;
				case Primitive.Int8:
					Output.Write (((sbyte)e.Value).ToString());
					break;
				case Primitive.Int16:
					Output.Write (((short)e.Value).ToString());
					break;
				case Primitive.Int32:
					Output.Write (((int)e.Value).ToString());
					break;
				case Primitive.UInt32:
					Output.Write (((uint)e.Value).ToString());
					break;
				case Primitive.UInt64:
					Output.Write (((ulong)e.Value).ToString());
					break;
				// Among the integer kinds only Int64 gets a suffix, so 5 of that kind writes 5L;
				// the other integer kinds write their plain ToString digits.
				case Primitive.Int64:
					Output.Write (((long)e.Value).ToString() + "L");
					break;
				case Primitive.Float:
					GenerateSingleFloatValue ((float)e.Value);
					break;
				case Primitive.Double:
					GenerateDoubleValue ((double)e.Value);
					break;
				case Primitive.Decimal:
					GenerateDecimalValue ((decimal)e.Value);
					break;
				case Primitive.Bool:
					if ((bool)e.Value)
						Output.Write ("true");
					else
						Output.Write ("false");
					break;
				// Any other kind throws ArgumentException naming the runtime type of Value; the
				// Null kind never gets here because its case comes first.
				default:
				{
					throw new ArgumentException("InvalidPrimitiveType: " + e.Value.GetType());
				}
			}
		}

		protected void GenerateShiftExpression (CodeShiftExpression e)
		{
			// Any operator other than LeftShift is written as >>; single spaces surround the
			// operator.
			GenerateExpression (e.Left);
			if (e.Operator == CodeShiftOperatorType.LeftShift)
				Output.Write (" << ");
			else
                Output.Write(" >> ");
            
            GenerateExpression (e.Right);
		}
    
		protected void GenerateSizeOfExpression (CodeSizeOfExpression e) 
		{
			Output.Write("sizeof(");			
			OutputType (e.Type);
			Output.Write(")");
		}
    
    
		/// <summary>
		/// Generates code for the specified type reference expression.
		/// </summary>
		protected virtual void GenerateTypeReferenceExpression (CodeTypeReferenceExpression e)
		{
			OutputType (e.Type); 
		}
    
		protected void GenerateTypeOfExpression (CodeTypeOfExpression e)
		{			
			Output.Write("typeof(");
			OutputType (e.Type);
			Output.Write(")");
		}
    
		protected void GenerateUnaryOperatorExpression (CodeUnaryOperatorExpression e)
		{
			// Postfix forms write the operand first and put a trailing space after the operator.
			// Prefix forms write a leading space, the operator, then the operand, so i++ and ++i
			// come out as "i++ " and " ++i". An operator missing from the switch writes just the
			// operand.
			if (e.Operator == CodeUnaryOperatorType.PostDecrement) {
				GenerateExpression (e.Expression);
				Output.Write ("-- ");
			}
			else if (e.Operator == CodeUnaryOperatorType.PostIncrement) {
				GenerateExpression (e.Expression);            			
				Output.Write ("++ ");
			}
			else {

				switch (e.Operator)
				{
					case CodeUnaryOperatorType.PreDecrement :
						Output.Write(" --");
						break;
					case CodeUnaryOperatorType.PreIncrement :
						Output.Write(" ++");
						break;
					case CodeUnaryOperatorType.Reference :
						Output.Write(" &");
						break;
					case CodeUnaryOperatorType.ReferenceContent :
						Output.Write(" *");
						break;
					case CodeUnaryOperatorType.Multiply :
						Output.Write(" *");
						break;
					case CodeUnaryOperatorType.Substract:
						Output.Write(" -");
						break;
					case CodeUnaryOperatorType.Add:
						Output.Write(" +");
						break;
					case CodeUnaryOperatorType.Negative :
						Output.Write(" !");
						break;
					case CodeUnaryOperatorType.BitNegative :
						Output.Write(" ~");
						break;
				}
				GenerateExpression(e.Expression);
			}
		}
    
		protected void GenerateUnCheckedExpression (CodeUnCheckedExpression e)
		{
			Output.Write ("unchecked(");
			GenerateExpression (e.Expression);
			Output.Write(")");
		}
    
		protected void GenerateConstantDeclaratorExpression (CodeConstantDeclaratorExpression e)
		{
			// Only the wrapped expression is written; nothing is added for the declarator itself.
			GenerateExpression (e.Expression);
		}

		protected void GenerateVariableDeclaratorExpression (CodeVariableDeclaratorExpression e)
		{
			GenerateExpression (e.Expression);
		}
    

		protected void GenerateInitExpression (CodeInitExpression e)
		{
			// Writes name = value, so identifier x with expression 1 gives x = 1.
			OutputIdentifier (e.Identifier);
			Output.Write (" = ");
			GenerateExpression (e.Expression);
		}
    
		protected void GenerateArrayInitializerExpression (CodeArrayInitializerExpression e)
		{
			Output.Write (" {");    
			// count starts at the item total and is decremented before each item, so the separator
			// (comma, space, line break) follows every item but the last: items a, b, c give {a,
			// then b, then c} across three lines. When comma is set, a trailing comma is written
			// before the closing brace.
			int	count = e.ExpressionCollection.Count;
			foreach (AST.CodeExpression ex in e.ExpressionCollection) {
				--count;
				GenerateExpression (ex);
				if (count > 0) {
					Output.Write (", ");
					Output.WriteLine ();
				}				
			}
			if ( e.comma )
				Output.Write (", ");
			Output.Write ("}");      
		}
    
		protected void GenerateArrayCreationExpression (CodeArrayCreationExpression e)
		{
			// The leading space and the element type come first, and ArrayType then picks the
			// shape. With initialization it writes [sizes] followed by the optional rank specifier
			// and initializer. Without it, both a rank specifier and an initializer are required
			// and ArgumentException is thrown if either is missing. Any other ArrayType value
			// writes nothing after the type.
			Output.Write (" new ");
			OutputType (e.Type);
      
			if (e.ArrayType == CodeArrayCreationExpression.ArrayCreationType.WithInitialization) {
				Output.Write ("[");
				OutputExpressionList (e.ExpressionList);
				Output.Write ("] ");
				if ( e.RankSpecifier != null)
					Output.Write(e.RankSpecifier);
				
				if ( e.Initializer != null)
					GenerateArrayInitializerExpression (e.Initializer);        
			}
			else if (e.ArrayType == CodeArrayCreationExpression.ArrayCreationType.WithOutInitialization) {
				if ( e.RankSpecifier != null)  
					Output.Write(e.RankSpecifier);
				else 
					throw new ArgumentException("RankSpecifier cannot be null, Parameter Name e.RankSpecifier");
					
				if ( e.Initializer != null)
					GenerateArrayInitializerExpression (e.Initializer);      
				else 
					throw new ArgumentException("Initializer cannot be null, Parameter Name e.Initializer");
          
			}

		}
    
		protected void GenerateVariableInitializerExpression (CodeVariableInitializerExpression e)
		{
			// Normal writes the expression as is. Initialized treats Expression as an array
			// initializer and throws InvalidCastException if it is anything else. Every other kind
			// is written as stackalloc T [n], with TypeRef for the element type and Expression for
			// the count.
			if (e.type == CodeVariableInitializerExpression.VariableInitializerType.Normal)
				GenerateExpression(e.Expression);
			else if (e.type == CodeVariableInitializerExpression.VariableInitializerType.Initialized)
				GenerateArrayInitializerExpression((CodeArrayInitializerExpression)e.Expression);
			else {
				Output.Write ("stackalloc ");
				OutputType (e.TypeRef);
				Output.Write (" [");
				GenerateExpression(e.Expression);
				Output.Write("]");
			}
				
		}
		/// <summary>
		/// Generates code for the specified identifier expression.
		/// </summary>
		protected void GenerateIdentifierExpression (CodeIdentifierExpression e)
		{
			// The identifier text is written verbatim, with no escaping.
			Output.Write (e.Identifier);
		}

		protected void GenerateParenthesizedExpression (CodeParenthesizedExpression e)
		{
			Output.Write("(");
			GenerateExpression(e.Expression);
			Output.Write(")");
		}

		/// <summary>
		/// Generates code for the specified method invoke expression.
		/// </summary>
		protected void GenerateInvocationExpression (CodeInvocationExpression e)
		{
			// The callee comes first, then the arguments joined by ", " using the same countdown
			// as the array initializer. A null ArgList gives empty parentheses, and f with
			// arguments 1 and 2 writes f(1, 2).
			GenerateExpression (e.Expression);

			Output.Write("(");
			 
			if ( e.ArgList != null) {
				int count = e.ArgList.Count;
				foreach (AST.CodeExpression expr in e.ArgList) {
					--count;
					GenerateExpression(expr);
					if (count > 0)
						Output.Write(", ");
				}
			}
			Output.Write(")");
		}

		/// <summary>
		/// Generates code for the specified binary operator
		/// expression.
		/// </summary>
		protected virtual void GenerateBinaryOperatorExpression (CodeBinaryOperatorExpression e)
		{
			// Operands surround the operator token with one space on each side and no parentheses
			// are added, so grouping in the output depends on the tree carrying explicit
			// parenthesized expressions. IdentityEquality and ValueEquality both write ==. An
			// operator missing from the switch leaves the two operands side by side.
			GenerateExpression (e.Left);

			switch (e.Operator)
			{
				case CodeBinaryOperatorType.Add:
					Output.Write(" + ");
					break;
				case CodeBinaryOperatorType.Assign:
					Output.Write(" = ");
					break;
				case CodeBinaryOperatorType.BitwiseAnd:
					Output.Write(" & ");
					break;
				case CodeBinaryOperatorType.BitwiseOr:
					Output.Write(" | ");
					break;
				case CodeBinaryOperatorType.ExclusiveOr:
					Output.Write(" ^ ");
					break;
				case CodeBinaryOperatorType.BooleanAnd:
					Output.Write(" && ");
					break;
				case CodeBinaryOperatorType.BooleanOr:
					Output.Write(" || ");
					break;
				case CodeBinaryOperatorType.Divide:
					Output.Write(" / ");
					break;
				case CodeBinaryOperatorType.GreaterThan:
					Output.Write(" > ");
					break;
				case CodeBinaryOperatorType.GreaterThanOrEqualTo:
					Output.Write(" >= ");
					break;
				case CodeBinaryOperatorType.IdentityEquality:
					Output.Write(" == ");
					break;
				case CodeBinaryOperatorType.IdentityInEquality:
					Output.Write(" != ");
					break;
				case CodeBinaryOperatorType.LessThan:
					Output.Write(" < ");
					break;
				case CodeBinaryOperatorType.LessThanOrEqualTo:
					Output.Write(" <= ");
					break;
				case CodeBinaryOperatorType.Modulus:
					Output.Write(" % ");
					break;
				case CodeBinaryOperatorType.Multiply:
					Output.Write(" * ");
					break;
				case CodeBinaryOperatorType.Subtract:
					Output.Write(" - ");
					break;
				case CodeBinaryOperatorType.ValueEquality:
					Output.Write(" == ");
					break;
				case CodeBinaryOperatorType.AddAssignment:
					Output.Write(" *= ");
					break;
				case CodeBinaryOperatorType.DivideAssignment:
					Output.Write(" /= ");
					break;
				case CodeBinaryOperatorType.ModAssignment:
					Output.Write(" %= ");
					break;
				case CodeBinaryOperatorType.PlusAssignment:
					Output.Write(" += ");
					break;
				case CodeBinaryOperatorType.MinusAssignment:
					Output.Write(" -= ");
					break;
				case CodeBinaryOperatorType.LeftShiftAssignment:
					Output.Write(" <<= ");
					break;
				case CodeBinaryOperatorType.RightShiftAssignemnt:
					Output.Write(" >>= ");
					break;
				case CodeBinaryOperatorType.BitAndAssignemnt:
					Output.Write(" &= ");
					break;
				case CodeBinaryOperatorType.BitOrAssignemnt:
					Output.Write(" |= ");
					break;
				case CodeBinaryOperatorType.BitXorAssignemnt:
					Output.Write(" ^= ");
					break;
			}
          
			GenerateExpression (e.Right);
		}

		protected virtual void GenerateLocalVariableTypeExpression (CodeLocalVariableTypeExpression e)
		{
			// The type expression is followed by a space and the Additions text; string
			// concatenation turns a null Additions into just the space.
			GenerateExpression (e.Expression);
			Output.Write (" "+e.Additions);
		}

		protected virtual void GenerateExpressionCastExpression (CodeExpressionCastExpression e) 
		{
			// Unlike GenerateCastExpression, this writes (T)expr with only the target in
			// parentheses, and the target is itself an expression rather than a type reference.
			Output.Write('(');
			GenerateExpression (e.TargetType);
			Output.Write(')');
			GenerateExpression (e.Expression);        
		}
    
		protected void GenerateDirectionExpression (CodeDirectionExpression e)
		{
			OutputDirection (e.Direction);
			Output.Write(' ');
			GenerateExpression (e.Expression);
		}
    
		protected virtual void GenerateInterrExpression (CodeInterrExpression e) 
		{	
			GenerateExpression (e.Condition);
			Output.Write (" ? ");
			GenerateExpression (e.True);
			Output.Write (" : ");
			GenerateExpression (e.False);
		}

		protected virtual void GenerateRelationalExpression (CodeRelationalExpression e) 
		{
			// Is and As take a type reference on the right and write it with OutputType, while the
			// comparison kinds take RightExpression. A RelType outside the switch writes only the
			// left expression.
			GenerateExpression (e.Expression);

			switch (e.RelType)
			{
				case CodeRelationalExpressionType.Is :
					Output.Write(" is ");
					OutputType (e.Type);
					break;
				case CodeRelationalExpressionType.As :
					Output.Write(" as ");
					OutputType (e.Type);
					break;
				case CodeRelationalExpressionType.GreaterThanOrEqual :
					Output.Write(" >= ");
					GenerateExpression(e.RightExpression);
					break;
				case CodeRelationalExpressionType.LessThanOrEqual :
					Output.Write(" <= ");
					GenerateExpression(e.RightExpression);
					break;
				case CodeRelationalExpressionType.GreaterThan :
					Output.Write(" > ");
					GenerateExpression(e.RightExpression);
					break;
				case CodeRelationalExpressionType.LessThan :
					Output.Write(" < ");
					GenerateExpression(e.RightExpression);
					break;
			}
		}
  
		/// <summary>
		/// Determines what kind of expression by calling its Generatemethod.
		/// </summary>
		protected virtual void GenerateExpression (CodeExpression e) 
		{			  
			// A null expression is rejected with ArgumentException before any dispatch.
			if (e == null) 
				throw new ArgumentException ("Value cannot be null, Parameter Name e");
				  
			// The first successful as-cast wins, so when one expression class derives from another
			// listed class, the order of these tests decides which generator runs, and moving a
			// test can change the output. A non-null expression whose class is not listed falls
			// through every test and writes nothing, with no error.
			if ((e as CodeRelationalExpression) != null) 
				GenerateRelationalExpression ((CodeRelationalExpression)e);
			else if ((e as CodeInterrExpression) != null) 
				GenerateInterrExpression ((CodeInterrExpression)e);				
			else if ((e as CodeLocalVariableTypeExpression) != null) 
				GenerateLocalVariableTypeExpression ((CodeLocalVariableTypeExpression)e);
			else if ((e as CodeExpressionCastExpression) != null) 
				GenerateExpressionCastExpression ((CodeExpressionCastExpression)e);
			else if ((e as CodeInvocationExpression) != null) 
				GenerateInvocationExpression ((CodeInvocationExpression)e);
			else if ((e as CodeParenthesizedExpression) != null) 
				GenerateParenthesizedExpression ((CodeParenthesizedExpression)e);
			else if ((e as CodeVariableDeclaratorExpression) != null) 
				GenerateVariableDeclaratorExpression ((CodeVariableDeclaratorExpression)e);
			else if ((e as CodeVariableInitializerExpression) != null) 
				GenerateVariableInitializerExpression ((CodeVariableInitializerExpression)e);
			else if ((e as CodeArrayInitializerExpression) != null) 
				GenerateArrayInitializerExpression ((CodeArrayInitializerExpression)e);
			else if ((e as CodeArrayCreationExpression) != null) 
				GenerateArrayCreationExpression ((CodeArrayCreationExpression)e);
			else if ((e as CodeInitExpression) != null) 
				GenerateInitExpression ((CodeInitExpression)e);
			else if ((e as CodeConstantDeclaratorExpression) != null) 
				GenerateConstantDeclaratorExpression ((CodeConstantDeclaratorExpression)e);
			else if ((e as CodeArgumentReferenceExpression) != null) 
				GenerateArgumentReferenceExpression ((CodeArgumentReferenceExpression)e);
			else if ((e as CodeArrayCreateExpression) != null) 
				GenerateArrayCreateExpression ((CodeArrayCreateExpression)e);
			else if ((e as CodeArrayIndexerExpression) != null) 
				GenerateArrayIndexerExpression ((CodeArrayIndexerExpression)e);
			else if ((e as CodeBaseReferenceExpression) != null) 
				GenerateBaseReferenceExpression ((CodeBaseReferenceExpression)e);
			else if ((e as CodeBinaryOperatorExpression) != null) 
				GenerateBinaryOperatorExpression ((CodeBinaryOperatorExpression)e);
			else if ((e as CodeCastExpression) != null) 
				GenerateCastExpression ((CodeCastExpression)e);
			else if ((e as CodeDelegateCreateExpression) != null) 
				GenerateDelegateCreateExpression ((CodeDelegateCreateExpression)e);
			else if ((e as CodeDelegateInvokeExpression) != null) 
				GenerateDelegateInvokeExpression ((CodeDelegateInvokeExpression)e);
			else if ((e as CodeDirectionExpression) != null) 
				GenerateDirectionExpression ((CodeDirectionExpression)e);
			else if ((e as CodeEventReferenceExpression) != null) 
				GenerateEventReferenceExpression ((CodeEventReferenceExpression)e);
			else if ((e as CodeFieldReferenceExpression) != null) 
				GenerateFieldReferenceExpression ((CodeFieldReferenceExpression)e);
			else if ((e as CodeIndexerExpression) != null) 
				GenerateIndexerExpression ((CodeIndexerExpression)e);
			else if ((e as CodeMethodInvokeExpression) != null) 
				GenerateMethodInvokeExpression ((CodeMethodInvokeExpression)e);
			else if ((e as CodeMethodReferenceExpression) != null) 
				GenerateMethodReferenceExpression ((CodeMethodReferenceExpression)e);
			else if ((e as CodeObjectCreateExpression) != null) 
				GenerateObjectCreateExpression ((CodeObjectCreateExpression)e);
			else if ((e as CodeParameterDeclarationExpression) != null) 
				GenerateParameterDeclarationExpression ((CodeParameterDeclarationExpression)e);
			else if ((e as CodePrimitiveExpression) != null) 
				GeneratePrimitiveExpression ((CodePrimitiveExpression)e);
			else if ((e as CodePropertyReferenceExpression) != null) 
				GeneratePropertyReferenceExpression ((CodePropertyReferenceExpression)e);
			else if ((e as CodePropertySetValueReferenceExpression) != null) 
				GeneratePropertySetValueReferenceExpression ((CodePropertySetValueReferenceExpression)e);
			else if ((e as CodeSnippetExpression) != null) 
				GenerateSnippetExpression ((CodeSnippetExpression)e);
			else if ((e as CodeThisReferenceExpression) != null) 
				GenerateThisReferenceExpression ((CodeThisReferenceExpression)e);
			else if ((e as CodeTypeOfExpression) != null) 
				GenerateTypeOfExpression ((CodeTypeOfExpression) e);
			else if ((e as CodeTypeReferenceExpression) != null) 
				GenerateTypeReferenceExpression ((CodeTypeReferenceExpression) e);
			else if ((e as CodeVariableReferenceExpression) != null) 
				GenerateVariableReferenceExpression ((CodeVariableReferenceExpression)e);
			else if ((e as CodeIdentifierExpression) != null) 
				GenerateIdentifierExpression ((CodeIdentifierExpression)e);
			else if ((e as CodeCheckedExpression) != null) 
				GenerateCheckedExpression ((CodeCheckedExpression)e);
			else if ((e as CodeUnCheckedExpression) != null) 
				GenerateUnCheckedExpression ((CodeUnCheckedExpression)e);
			else if ((e as CodeShiftExpression) != null) 
				GenerateShiftExpression ((CodeShiftExpression)e);
			else if ((e as CodeSizeOfExpression) != null) 
				GenerateSizeOfExpression ((CodeSizeOfExpression)e);
			else if ((e as CodePointerMemberAccessExpression) != null) 
				GeneratePointerMemberAccessExpression ((CodePointerMemberAccessExpression)e); 
			else if ((e as CodeUnaryOperatorExpression) != null) 
				GenerateUnaryOperatorExpression ((CodeUnaryOperatorExpression)e); 
		}
    
		//
		// Statements
		//

		/// <summary>
		/// Generates code for the specified block statement.
		/// </summary>
		protected void GenerateBlockStatement (CodeBlockStatement s)
		{
			// The indent is raised before the line break, so the braces and the statements between
			// them all sit one level deeper than the line that introduced the block, and the body
			// is not indented beyond its braces. A null Block gives an empty pair of braces.
			Indent++;
			Output.WriteLine ();
			Output.WriteLine ("{");
			if (s.Block != null)
				GenerateStatements (s.Block);
			Output.WriteLine ('}');
			Indent--;
		}
		/// <summary>
		/// Generates code for the specified empty statement.
		/// </summary>
		protected void GenerateEmptyStatement (CodeEmptyStatement s)
		{
			Output.WriteLine (";");
		}

		protected void GenerateExpressionsStatement (CodeExpressionsStatement s)
		{
			// A null expression still yields the semicolon, producing an empty statement.
			if (s.Expression != null)
				GenerateExpression (s.Expression);
			Output.WriteLine (";");
		}
		protected void GenerateIfStatement(CodeIfStatement s) 
		{
			// Ends any line in progress, writes if(cond), then the true branch. The true branch is
			// required, and ArgumentException is thrown when it is missing. The else keyword
			// appears only when FalseStatements is present.
			Output.WriteLine ("");
			Output.Write ("if(");
			GenerateExpression (s.Condition);
			Output.Write (")");
      
			if (s.TrueStatements != null) 
				GenerateEmbeddedStatement(s.TrueStatements);
			else
				throw new ArgumentException("Element s.TrueStatements is null");
      
			if (s.FalseStatements != null) {
				Output.Write ("else ");
				GenerateEmbeddedStatement (s.FalseStatements);
			}
				
		}
    
		/// <summary>
		/// Generates code for the specifed switch statement.
		/// </summary>
		protected void GenerateSwitchStatement(CodeSwitchStatement s)
		{      	
			// Each section writes all its labels on one line, with a label lacking an expression
			// becoming default :, and then its statements on the following lines. Labels and
			// statements share one indent level inside the braces, and labels 1 and 2 read case
			// 1:case 2:.
			Output.WriteLine ();
			Output.Write ("switch( ");
                      
			GenerateExpression (s.Condition);
			Output.WriteLine (" )");
			Output.WriteLine ("{");
			Indent++;
           
			foreach (CodeSwitchSection section in s.Block)
			{	
				foreach (CodeSwitchLabel label in section.Labels) {
					if (label.Expression != null) {
						Output.Write ("case ");
						GenerateExpression (label.Expression);
						Output.Write (":");
					}
					else 
						Output.Write ("default :");
				}
				Output.WriteLine ();
				GenerateStatements(section.StatementCollection);
			}
			Indent--;
			Output.WriteLine ('}');
		}

		/// <summary>
		/// Dispatches to the if or switch generator by runtime type and throws ArgumentException
		/// for any other selection statement.
		/// </summary>
		protected void GenerateSelectionStatement (CodeSelectionStatement s)
		{			
			if ((s as CodeIfStatement) != null) 
				GenerateIfStatement ((CodeIfStatement)s);
			else if ((s as CodeSwitchStatement) != null) 
				GenerateSwitchStatement ((CodeSwitchStatement)s);
			else
				throw new ArgumentException ("ElementType " + s + " is not supported");
		}
    
		/// <summary>
		/// Generates code for the specified while statement.
		/// </summary>
		protected void GenerateWhileStatement (CodeWhileStatement s)
		{
			// The body is required; a missing Statement throws after the loop header has already
			// been written.
			Output.Write ("while( ");
			GenerateExpression(s.TestExpression);
			Output.Write (" )");
      
			if (s.Statement != null) 
				GenerateEmbeddedStatement(s.Statement);
			else
				throw new ArgumentException("Element s.Statement is null");
		}
    
		/// <summary>
		/// Generates code for the specified do while statement.
		/// </summary>
		protected void GenerateDoWhileStatement (CodeDoWhileStatement s)
		{
			// do is written on its own line, followed by the required body and then while( cond
			// );.
			Output.WriteLine ("do ");
			if (s.Statement != null) 
				GenerateEmbeddedStatement (s.Statement);
			else
				throw new ArgumentException ("Element s.Statement is null");
      
			Output.Write ("while( ");
			GenerateExpression(s.TestExpression);
			Output.Write (" );");
		}
    
		/// <summary>
		/// Generates code for the specified for statement.
		/// </summary>
		protected void GenerateForStatement (CodeForStatement s)
		{
			// The header has two optional initializer forms, written one after the other if both
			// are set: an expression list joined by ", " and a local variable declaration. The
			// declaration adds no semicolon of its own, so the following "; " closes it. Condition
			// and iterators are optional too, so an empty header writes for( ; ; ) . The body is
			// required.
			Output.Write("for( ");
			if (s.ForInitializers != null) {
				int	count = s.ForInitializers.Count;
				foreach (AST.CodeExpression init in s.ForInitializers) {
					--count;
					GenerateExpression(init);
					if (count > 0)
						Output.Write(", ");
				}
			}

			if (s.ForInitializersB != null)
			   GenerateLocalVariableDeclarationStatement (s.ForInitializersB);

			Output.Write("; ");

			if (s.Condition != null)
				GenerateExpression(s.Condition);

			Output.Write("; ");

			if (s.ForIterators != null) {
				int	count = s.ForIterators.Count;
				foreach (AST.CodeExpression iter in s.ForIterators) {
					--count;
					GenerateExpression (iter);
					if (count > 0) 
						Output.Write (", ");
				}
			}
	
			
			Output.Write (") ");
			
			if (s.Statements != null) 
				GenerateEmbeddedStatement(s.Statements);
			else
				throw new ArgumentException ("Element s.Statements is null");
		}
    
		/// <summary>
		/// Generates code for the specified foreach statement.
		/// </summary>
		protected void GenerateForEachStatement (CodeForEachStatement s)
		{			
			// Writes foreach( T x in expr ) and then the body if present; unlike the other loops,
			// a missing body is not an error.
			Output.Write ("foreach( ");
			OutputType (s.Type);
			Output.Write (" ");
			OutputIdentifier (s.Identifier);
			Output.Write (" in ");
			GenerateExpression (s.Expression);
			Output.Write (" )");      
      
			if (s.Statements != null) 
				GenerateEmbeddedStatement (s.Statements);
		}
    
    
		/// <summary>
		/// Dispatches among the while, do, for and foreach generators and throws ArgumentException
		/// for any other iteration statement.
		/// </summary>
		protected void GenerateIterationsStatement (CodeIterationsStatement s) 
		{
			if ((s as CodeWhileStatement) != null)
				GenerateWhileStatement ((CodeWhileStatement)s);
			else if ((s as CodeDoWhileStatement) != null)
				GenerateDoWhileStatement ((CodeDoWhileStatement)s);
			else if ((s as CodeForStatement) != null)
				GenerateForStatement ((CodeForStatement)s);
			else if ((s as CodeForEachStatement) != null)
				GenerateForEachStatement ((CodeForEachStatement)s);
			else
				throw new ArgumentException ("ElementType " + s + " is not supported");		
		}
    
    
		protected void GenerateBreakStatement (CodeBreakStatement s)
		{
			Output.WriteLine ("break;");
		}
    
		protected void GenerateContinueStatement (CodeContinueStatement s)
		{		
			Output.WriteLine ("continue;");
		}

		protected void GenerateGotoStatement (CodeGotoStatement s)
		{
			Output.Write ("goto ");

			// Label gotos write the identifier and Case gotos write case and the expression. Every
			// other GotoType value writes goto default;.
			if (s.Type == CodeGotoStatement.GotoType.Label) {
				OutputIdentifier (s.Label);
				Output.WriteLine (";");
			}
			else if (s.Type == CodeGotoStatement.GotoType.Case) {
				Output.Write ("case ");
				GenerateExpression (s.Expression);
				Output.WriteLine (";");
			}
			else 
				Output.WriteLine ("default;");
		}
    
		protected void GenerateReturnStatement (CodeReturnStatement s)
		{
			// The keyword, the optional expression, then a semicolon ending the line; a missing
			// expression yields return ; with a space before the semicolon. GenerateThrowStatement
			// follows the same shape.
			Output.Write ("return ");
      
			if (s.Expression != null)
				GenerateExpression (s.Expression);
			
			Output.WriteLine (";");
		}
    
		protected void GenerateThrowStatement (CodeThrowStatement s)
		{
			Output.Write ("throw ");
      
			if (s.Expression != null)
				GenerateExpression (s.Expression);
			
			Output.WriteLine (";");
		}
    
		/// <summary>
		/// Dispatches among the break, continue, goto, return and throw generators and throws
		/// ArgumentException for any other jump.
		/// </summary>
		protected void GenerateJumpStatement (CodeJumpStatement s)
		{
			if ((s as CodeBreakStatement) != null) 
				GenerateBreakStatement ((CodeBreakStatement)s);
			else if ((s as CodeContinueStatement) != null) 
				GenerateContinueStatement ((CodeContinueStatement)s);
			else if ((s as CodeGotoStatement) != null)
				GenerateGotoStatement ((CodeGotoStatement)s);
			else if ((s as CodeReturnStatement) != null) 
				GenerateReturnStatement ((CodeReturnStatement)s);
			else if ((s as CodeThrowStatement) != null) 
				GenerateThrowStatement ((CodeThrowStatement)s);
			else
				throw new ArgumentException ("ElementType " + s + " is not supported");
		}
    
		/// <summary>
		/// Generates code for the specified try/catch/finally statement.
		/// </summary>
		protected void GenerateTryStatement (CodeTryStatement s)
		{ 
			// Type decides which parts appear. CatchedOnly writes catch clauses, FinallyOnly
			// writes the finally block, and CatchedwithFinally writes both; any other value writes
			// only the try block. Each block goes through GenerateBlockStatement, so the keyword
			// line ends and the braces follow on their own lines. A null block in any position
			// throws ArgumentException.
			Output.Write ("try");
      
			if (s.Block != null)
				GenerateBlockStatement (s.Block);
			else
				throw new ArgumentException ("Element s.Block is null.");

			if ((s.Type == CodeTryStatement.TryStatementType.CatchedOnly) || (s.Type == CodeTryStatement.TryStatementType.CatchedwithFinally)) {
				foreach (AST.CatchClause cc in s.CatchClauseCollection) {
					Output.Write ("catch ");

					// A catch without a type is written as a bare "catch" with no parentheses;
					// one with a type but no name is written "catch ( T )".
					if (cc.Args.Type != null) {
						Output.Write ("( ");
						OutputType (cc.Args.Type);
						if (cc.Args.Identifier != null) {
							Output.Write (" ");
							OutputIdentifier (cc.Args.Identifier);
						}
						Output.Write (" )");
					}

					if (cc.Block != null) 
						GenerateBlockStatement (cc.Block);
					else
						throw new ArgumentException ("Catch Block is null in one of the catch clauses");
				}
			}
 
			if ((s.Type == CodeTryStatement.TryStatementType.CatchedwithFinally)|| (s.Type == CodeTryStatement.TryStatementType.FinallyOnly)) {
				Output.Write ("finally");
				if (s.FinallyBlock != null) 
					GenerateBlockStatement (s.FinallyBlock);
				else 
					throw new ArgumentException ("Finally Block is null");
			}
		}
    
		protected void GenerateCheckedStatement (CodeCheckedStatement s)
		{
			// The keyword needs a block after it; a null block throws after the keyword has been
			// written. The unchecked and unsafe generators below follow the same pattern.
			Output.Write ("checked");
      
			if (s.Block != null)
				GenerateBlockStatement (s.Block);
			else
				throw new ArgumentException ("Element s.Block is null.");
		}
    
		protected void GenerateUnCheckedStatement (CodeUnCheckedStatement s)
		{
			Output.Write ("unchecked");
      
			if (s.Block != null)
				GenerateBlockStatement (s.Block);
			else
				throw new ArgumentException ("Element s.Block is null.");

		}
    
		protected void GenerateLockStatement (CodeLockStatement s)
		{
			// The lock expression sits directly inside lock( ). The statement goes through
			// GenerateEmbeddedStatement, where a null statement matches no case and raises that
			// method's ArgumentException.
			Output.Write ("lock(");
			GenerateExpression (s.Expression);
			Output.Write (")");
			GenerateEmbeddedStatement (s.Statement);
		}
    

		protected void GenerateUsingStatement (CodeUsingStatement s)
		{
			// A variable declaration takes precedence over Expression. The declaration writer adds
			// no semicolon, so the closing parenthesis follows the declarators directly.
			Output.Write ("using(");
			if (s.VariableDeclaration != null)
				GenerateLocalVariableDeclarationStatement (s.VariableDeclaration);
			else 
				GenerateExpression (s.Expression);
			Output.Write (")");
			GenerateEmbeddedStatement (s.Statement);
		}
    
		protected void GenerateUnsafeStatement (CodeUnsafeStatement s)
		{
			Output.Write ("unsafe");
      
			if (s.Block != null)
				GenerateBlockStatement (s.Block);
			else
				throw new ArgumentException("Element s.Block is null.");
		}
    
		protected void GenerateFixedStatement (CodeFixedStatement s)
		{
			// Fixed statements have no generator, so every call here throws ArgumentException.
			throw new ArgumentException ("ElementType " + s + " is not supported");
		}
    
		/// <summary>
		/// Generates code for the specified LocalConstantDeclaration statement
		/// </summary>
		protected void GenerateLocalConstantDeclarationStatement (CodeLocalConstantDeclarationStatement s)
		{
			// Writes const, the type expression, a space and the declarator;
			// GenerateDeclarationStatement adds the terminating semicolon.
			Output.Write ("const ");
			GenerateLocalVariableTypeExpression (s.LocalType);
			Output.Write (" ");
			GenerateConstantDeclaratorExpression (s.Declaration);
		}

		/// <summary>
		/// Generates code for the specified LocalVariableDeclaration statement
		/// </summary>    
		protected void GenerateLocalVariableDeclarationStatement (CodeLocalVariableDeclarationStatement s)
		{			
			// Writes the type expression, a space, any RankSpecifiers text with its own trailing
			// space, and the declarators joined by ", ". No semicolon is added, which lets the
			// same method serve declaration statements, for headers and using headers, each of
			// which supplies its own terminator.
			GenerateLocalVariableTypeExpression (s.LocalType);
			Output.Write (" ");

			if (s.RankSpecifiers != null)
				Output.Write (s.RankSpecifiers + " ");

			OutputExpressionList (s.Declarations);		
		}

		/// <summary>
		/// Generates code for the specified declaration statement
		/// </summary>
		protected void GenerateDeclarationStatement (CodeDeclarationStatement s)
		{
			// Both declaration kinds get their semicolon and line break here, because their
			// writers leave the statement open.
			if ((s as CodeLocalConstantDeclarationStatement) != null) {
				GenerateLocalConstantDeclarationStatement ((CodeLocalConstantDeclarationStatement)s);    		
				Output.WriteLine (";");
			}
			else if ((s as CodeLocalVariableDeclarationStatement) != null) {
				GenerateLocalVariableDeclarationStatement ((CodeLocalVariableDeclarationStatement)s);
				Output.WriteLine (";");
			}
			else 				   
				throw new ArgumentException ("ElementType " + s + " is not supported");		
		}

		protected void GenerateEmbeddedStatement (CodeEmbeddedStatement s)
		{		
			// Tested in a fixed order with as-casts, and the first match wins. Anything unmatched,
			// including null, throws ArgumentException.
			if ((s as CodeBlockStatement) != null) 
				GenerateBlockStatement ((CodeBlockStatement)s);
			else if ((s as CodeEmptyStatement) != null) 
				GenerateEmptyStatement ((CodeEmptyStatement)s);
			else if ((s as CodeExpressionsStatement) != null) 
				GenerateExpressionsStatement ((CodeExpressionsStatement)s);
			else if ((s as CodeSelectionStatement) != null) 
				GenerateSelectionStatement ((CodeSelectionStatement)s);
			else if ((s as CodeIterationsStatement) != null) 
				GenerateIterationsStatement ((CodeIterationsStatement)s);
			else if ((s as CodeJumpStatement) != null) 
				GenerateJumpStatement ((CodeJumpStatement)s);
			else if ((s as CodeTryStatement) != null) 
				GenerateTryStatement ((CodeTryStatement)s);
			else if ((s as CodeCheckedStatement) != null) 
				GenerateCheckedStatement ((CodeCheckedStatement)s);
			else if ((s as CodeUnCheckedStatement) != null) 
				GenerateUnCheckedStatement ((CodeUnCheckedStatement)s);
			else if ((s as CodeLockStatement) != null) 
				GenerateLockStatement ((CodeLockStatement)s);
			else if ((s as CodeUsingStatement) != null) 
				GenerateUsingStatement ((CodeUsingStatement)s);
			else if ((s as CodeUnsafeStatement) != null) 
				GenerateUnsafeStatement ((CodeUnsafeStatement)s);
			else if ((s as CodeFixedStatement) != null) 
				GenerateFixedStatement ((CodeFixedStatement)s);
			else
				throw new ArgumentException ("ElementType " + s + " is not supported");
		}


		/// <summary>
		///  Generates code for the specified snippet statement.
		/// </summary>
		protected virtual void GenerateSnippetStatement(CodeSnippetStatement s) 
		{  
			// The snippet text is written verbatim on its own line.
			Output.WriteLine (s.Value); 
		}

		/// <summary>
		/// Generates code for CodeCommentStatement
		/// </summary>
		protected virtual void GenerateCommentStatement(CodeCommentStatement statement)
		{	GenerateComment(statement.Comment);}

		/// <summary>
		/// Generates code for the specified statement by calling its Generate method
		/// </summary>
		protected virtual void GenerateStatement (CodeStatement s) 
		{  
			if (Pragma && s.SourceLocation != null)
				GenerateLinePragmaStart (s.SourceLocation);

			try
			{
				// Every branch returns after generating, so running past the if-chain means
				// nothing matched; the finally block still runs first, and the ArgumentException
				// after it is then thrown. The grammar-shaped kinds (declaration, embedded,
				// labeled) are tested before the generic ones, and the first successful as-cast
				// wins.
				if ((s as CodeDeclarationStatement) != null) 
				{ 	
					GenerateDeclarationStatement ((CodeDeclarationStatement)s); 
					return;
				}
				else if ((s as CodeEmbeddedStatement) != null ) 
				{ 
					GenerateEmbeddedStatement ((CodeEmbeddedStatement)s); 	   
					return;
				}
				else if ((s as CodeLabeledStatement) != null) 
				{
					GenerateLabeledStatement((CodeLabeledStatement)s); 	   
					return;
				}
				else if ((s as CodeSnippetStatement) != null) 
				{
					GenerateSnippetStatement ((CodeSnippetStatement)s); 	   
					return;
				}
				else if ((s as CodeAssignStatement) != null) 
				{
					GenerateAssignStatement ((CodeAssignStatement)s); 	   
					return;
				}
				else if ((s as CodeAttachEventStatement) != null) 
				{
					GenerateAttachEventStatement ((CodeAttachEventStatement)s); 	  
					return;
				}
				else if ((s as CodeCommentStatement) != null)
				{
					GenerateCommentStatement((CodeCommentStatement)s);
					return;
				}
				else if ((s as CodeConditionStatement) != null) 
				{
					GenerateConditionStatement ((CodeConditionStatement)s); 	   
					return;
				}
				else if ((s as CodeExpressionStatement) != null) 
				{ 
					GenerateExpressionStatement ((CodeExpressionStatement)s); 	   
					return;
				}
				else if ((s as CodeIterationStatement) != null) 
				{ 
					GenerateIterationStatement ((CodeIterationStatement)s); 	   
					return;
				}
				else if ((s as CodeMethodReturnStatement) != null) 
				{ 
					GenerateMethodReturnStatement ((CodeMethodReturnStatement)s); 	   
					return;
				}
				else if ((s as CodeRemoveEventStatement) != null) 
				{ 
					GenerateRemoveEventStatement ((CodeRemoveEventStatement)s); 	   
					return;
				}
				else if ((s as CodeThrowExceptionStatement) != null) 
				{
					GenerateThrowExceptionStatement ((CodeThrowExceptionStatement)s); 	  
					return;
				}
				else if ((s as CodeVariableDeclarationStatement) != null) 
				{ 
					GenerateVariableDeclarationStatement ((CodeVariableDeclarationStatement)s); 
					return;
				}
			}
			finally
			{
				if (Pragma && s.SourceLocation != null) 
					GenerateLinePragmaEnd (s.SourceLocation);
			}

			throw new ArgumentException ("ElementType " + s + " is not supported");
		}

		/// <summary>
		///  Generates code for statements in specified collection.
		/// </summary>
		protected virtual void GenerateStatements (CodeStatementCollection c) 
		{
			// Statements are generated in order at the current indent; a null collection makes the
			// foreach throw.
			foreach(CodeStatement s in c)
				GenerateStatement(s);
		}
    
		//
		// Expressions
		//

		/// <summary>
		/// Generates code for the specified field reference expression.
		/// </summary>
		protected void GenerateFieldReferenceExpression (CodeFieldReferenceExpression expression)
		{
			// A null TargetObject writes the bare field name; otherwise target.Field is written.
			CodeExpression target = expression.TargetObject;
			if (target != null) {
				GenerateExpression (target);
				Output.Write ('.');
			}
			Output.Write (expression.FieldName);
		}

		/// <summary>
		/// Generates code for the specified argument reference expression.
		/// </summary>
		protected void GenerateArgumentReferenceExpression (CodeArgumentReferenceExpression expression)
		{
			Output.Write (expression.ParameterName);
		}

		/// <summary>
		/// Generates code for the specified variable reference expression.
		/// </summary>
		protected void GenerateVariableReferenceExpression (CodeVariableReferenceExpression expression)
		{
			Output.Write (expression.VariableName);
		}

		/// <summary>
		/// Generates code for the specified indexer expression.
		/// </summary>
		protected virtual void GenerateIndexerExpression (CodeIndexerExpression expression)
		{
			// With Indices the result is target[i, j]. Without them, the RankSpecifiers text is
			// appended directly to the target, giving a shape such as the target followed by [,].
			if (expression.Indices != null) {
				GenerateExpression (expression.TargetObject);
				Output.Write ('[');
				OutputExpressionList(expression.Indices);
				Output.Write (']');
			}			
			else {
			    GenerateExpression (expression.TargetObject);
			    Output.Write (expression.RankSpecifiers);
		    }
			
		}

		/// <summary>
		/// Generates code for the specified array indexer expression.
		/// </summary>
		protected void GenerateArrayIndexerExpression (CodeArrayIndexerExpression expression)
		{
			// There is no fallback here: when Indices is null nothing is written, not even the
			// target.
			if (expression.Indices != null) {
				GenerateExpression (expression.TargetObject);
				Output.Write ('[');
				OutputExpressionList (expression.Indices);
				Output.Write (']');
			}
		}
 

		/// <summary>
		/// Generates code for the specified snippet expression.
		/// </summary>
		protected void GenerateSnippetExpression (CodeSnippetExpression expression)
		{
			Output.Write (expression.Value);
		}
 

		/// <summary>
		/// Generates code for the specified method invoke expression.
		/// </summary>
		protected void GenerateMethodInvokeExpression (CodeMethodInvokeExpression expression)
		{
			// The method reference supplies target.Name, or just Name when there is no target, and
			// the parameters follow, joined by ", " inside parentheses.
			GenerateMethodReferenceExpression (expression.Method);
			Output.Write ('(');
			OutputExpressionList (expression.Parameters);
			Output.Write (')');
		}

		/// <summary>
		/// Generates code for the specified method reference expression.
		/// </summary>
		protected void GenerateMethodReferenceExpression (CodeMethodReferenceExpression expression)
		{
			if (expression.TargetObject != null) {
				GenerateExpression (expression.TargetObject);
				Output.Write ('.');
			}
			Output.Write (expression.MethodName); 
		}

		/// <summary>
		/// Generates code for the specified event reference expression.
		/// </summary>   
		protected void GenerateEventReferenceExpression (CodeEventReferenceExpression expression)
		{
			// The target is required: a null TargetObject reaches GenerateExpression and throws
			// ArgumentException, whereas field and method references write a bare name.
			GenerateExpression (expression.TargetObject);
			Output.Write ('.');
			Output.Write (expression.EventName);
		}

		/// <summary>
		/// Generates code for the specified delegate invoke expression.
		/// </summary>   
		protected void GenerateDelegateInvokeExpression (CodeDelegateInvokeExpression expression)
		{
			// Writes target(args), with arguments joined by ", ".
			GenerateExpression (expression.TargetObject);
			Output.Write ('(');
			OutputExpressionList (expression.Parameters);
			Output.Write (')');
		}

		/// <summary>
		/// Generates code for the specified object create expression.
		/// </summary>   
		protected void GenerateObjectCreateExpression (CodeObjectCreateExpression expression)
		{
			// Writes new T(args); an empty Parameters collection gives new T().
			Output.Write ("new ");
			OutputType (expression.CreateType);
			Output.Write ('(');
			OutputExpressionList (expression.Parameters);
			Output.Write (')');
		}

		/// <summary>
		/// Generates code for the specified property reference expression.
		/// </summary>   
		protected void GeneratePropertyReferenceExpression (CodePropertyReferenceExpression expression)
		{
			// Goes through GenerateMemberReferenceExpression, so it writes target.Property and
			// needs a non-null target.
			GenerateMemberReferenceExpression (expression.TargetObject, expression.PropertyName); 
		}

		/// <summary>
		/// Generates code for the specified property set argument reference expression.
		/// </summary>   
		protected void GeneratePropertySetValueReferenceExpression (CodePropertySetValueReferenceExpression expression)
		{
			// Always writes the keyword value, the implicit parameter of a C# property setter.
			Output.Write ("value");
		}

		/// <summary>
		/// Generates code for the specified this reference expression.
		/// </summary>   
		protected void GenerateThisReferenceExpression (CodeThisReferenceExpression expression)
		{
			Output.Write ("this");
		}

		/// <summary>
		/// Generates code for the specified expression statement.
		/// </summary>	
		protected void GenerateExpressionStatement (CodeExpressionStatement statement)
		{
			// A null expression still yields a lone semicolon, and the semicolon ends the line.
			if (statement.Expression != null)
				GenerateExpression (statement.Expression);
			Output.WriteLine (';');
		}

		/// <summary>
		/// Generates code for the specified iteration statement.
		/// </summary>	
		protected void GenerateIterationStatement (CodeIterationStatement statement)
		{
			// The init and increment parts go through GenerateStatement, so whichever statement
			// generator matches them writes them. The body statements follow the closing
			// parenthesis at the current indent, with no braces.
			Output.Write ("for (");
			GenerateStatement (statement.InitStatement);
			Output.Write ("; ");
			GenerateExpression (statement.TestExpression);
			Output.Write ("; ");
			GenerateStatement (statement.IncrementStatement);
			Output.Write (") ");
			GenerateStatements (statement.Statements);
		}

		/// <summary>
		/// Generates code for the specified throw exception statement.
		/// </summary>	
		protected void GenerateThrowExceptionStatement (CodeThrowExceptionStatement statement)
		{
			// ToThrow is required; GenerateExpression throws ArgumentException for null.
			Output.Write ("throw ");
			GenerateExpression (statement.ToThrow);
			Output.WriteLine (";");
		}

		/// <summary>
		/// Generates code for the specified Code Comment element.
		/// </summary>	
		protected void GenerateComment (CodeComment comment)
		{
			// Doc comments take the /// prefix and plain comments //, and the text follows on the
			// same line unchanged.
			if (comment.DocComment)
				Output.Write ("/// ");
			else
				Output.Write ("// ");
			Output.WriteLine (comment.Text);
		}

		/// <summary>
		/// Generates code for the specified method return statement.
		/// </summary>	
		protected void GenerateMethodReturnStatement (CodeMethodReturnStatement statement)
		{
			// The expression is required here; a null value makes GenerateExpression throw.
			Output.Write ("return ");
			GenerateExpression (statement.Expression);
			Output.Write (";");
		}

		/// <summary>
		/// Generates code for the specified condition statement.
		/// </summary>	
		protected void GenerateConditionStatement (CodeConditionStatement statement)
		{
			// The true branch is wrapped in braces and indented one level. When FalseStatements is
			// non-empty, ElseOnClosing sets the layout: true gives } else { on one line, while
			// false puts else { on the line after the closing brace.
			Output.Write ("if (");
			GenerateExpression (statement.Condition);
			Output.WriteLine (") {");
			Indent++;
			GenerateStatements (statement.TrueStatements);
			Indent--;
			Output.Write ('}');
			CodeStatementCollection falseStatements = statement.FalseStatements;
			if (falseStatements.Count > 0) {
				if (Options.ElseOnClosing)
					Output.Write (' ');
				else
					Output.WriteLine ();
				Output.WriteLine ("else {");
				Indent++;
				GenerateStatements (falseStatements);
				Indent--;
				Output.WriteLine ('}');
			}
		}

		/// <summary>
		/// Generates code for the specified assign statement.
		/// </summary>	
		protected void GenerateAssignStatement (CodeAssignStatement statement)
		{
			// Writes left = right; as a complete line; unlike a binary Assign expression, this
			// form ends the statement itself.
			GenerateExpression (statement.Left);
			Output.Write (" = ");
			GenerateExpression (statement.Right);
			Output.WriteLine (';');
		}

		/// <summary>
		/// Generates code for the specified attach event statement.
		/// </summary>	
		protected void GenerateAttachEventStatement (CodeAttachEventStatement statement)
		{
			// Subscribes with +=. The event reference needs a target object, and the listener
			// follows as any expression.
			GenerateEventReferenceExpression (statement.Event);
			Output.Write (" += ");
			GenerateExpression (statement.Listener);
			Output.WriteLine (';');
		}

		/// <summary>
		/// Generates code for the specified remove event statement.
		/// </summary>	
		protected void GenerateRemoveEventStatement (CodeRemoveEventStatement statement)
		{
			// Unsubscribes with -=, with the same requirements as the attach form.
			GenerateEventReferenceExpression (statement.Event);
			Output.Write (" -= ");
			GenerateExpression (statement.Listener);
			Output.WriteLine (';');
		}

		/// <summary>
		/// Generates code for the specified labeled statement.
		/// </summary>	
		protected void GenerateLabeledStatement (CodeLabeledStatement statement)
		{
			// The label and a colon begin the output. A missing inner statement writes just a
			// semicolon, so the label still precedes a statement.
			Output.Write (statement.Label);
			Output.Write (": ");
			if (statement.Statement != null)
				GenerateStatement (statement.Statement);
			else
				Output.WriteLine (';');
		}

		/// <summary>
		/// Generates code for the specified var declaration statement.
		/// </summary>	
		protected void GenerateVariableDeclarationStatement (CodeVariableDeclarationStatement statement)
		{
			// Writes T name, then = init when there is an initializer, then the semicolon; type
			// int, name x and initializer 0 give int x = 0;.
			OutputTypeNamePair (statement.Type, statement.Name);
			CodeExpression initExpression = statement.InitExpression;
			if (initExpression != null) {
				Output.Write (" = ");
				GenerateExpression (initExpression);
			}
			Output.WriteLine (';');
		}

		/// <summary>
		/// Generates code for the specified line pragma start directive.
		/// </summary>	
		protected void GenerateLinePragmaStart (CodeLinePragma linePragma)
		{
			if (linePragma == null || linePragma.LineNumber <=0)			
				return;

			Output.WriteLine(""); 
			Output.Write ("#line ");
			Output.Write (linePragma.LineNumber);
			Output.Write (" \"");
			Output.Write (linePragma.FileName);
			Output.Write ("\"");
			Output.WriteLine("");
		}

		/// <summary>
		/// Generates code for the specified line pragma end directive.
		/// </summary>	
		protected void GenerateLinePragmaEnd (CodeLinePragma linePragma)
		{
			if (linePragma == null)
				return;
			Output.WriteLine("");
			Output.WriteLine ("#line default");
		}

		/// <summary>
		/// Generates code for the specified event object.
		/// </summary>	
		protected void GenerateEvent (CodeMemberEvent eventRef, CodeTypeDeclaration declaration)
		{
			// Events are not written inside delegates or enums; the call returns without output.
			if (IsCurrentDelegate || IsCurrentEnum)
				return;

			if (eventRef.CustomAttributes.Count > 0)
				OutputAttributeDeclarations (eventRef.CustomAttributes);
			MemberAttributes attributes = eventRef.Attributes;
			OutputMemberAccessModifier (attributes);
			OutputMemberScopeModifier (attributes);
			Output.Write ("event ");
			OutputType (eventRef.Type);
			Output.Write (' ');
			if (eventRef.PrivateImplementationType != null) {
				OutputType (eventRef.PrivateImplementationType);
				Output.Write ('.');
			}
			Output.Write (eventRef.Name);

			// With add or remove accessors the event gets a braced accessor block; otherwise it is
			// a field-like declaration ending in a semicolon. Inside an interface, or when the
			// masked scope bits equal Abstract, each accessor is written as add; or remove; with
			// no body. Otherwise its statements go inside braces one level deeper.
			if (eventRef.HasAdd || eventRef.HasRemove) {
				Output.WriteLine (" {");
				Indent++;

				if (eventRef.HasAdd) {
					if (eventRef.AddAccessor.CustomAttributes.Count > 0)
						OutputAttributeDeclarations (eventRef.AddAccessor.CustomAttributes);
					if ((attributes & MemberAttributes.ScopeMask) == MemberAttributes.Abstract
						|| IsCurrentInterface) 		
						Output.WriteLine ("add;");					
					else {
						Output.WriteLine ("add {");
						Indent++;
						GenerateStatements (eventRef.AddAccessor.Statements);
						Output.WriteLine ("}");
						Indent--;
					}
				}

				if (eventRef.HasRemove) {
					if (eventRef.RemoveAccessor.CustomAttributes.Count > 0)
						OutputAttributeDeclarations (eventRef.RemoveAccessor.CustomAttributes);
					if ((attributes & MemberAttributes.ScopeMask) == MemberAttributes.Abstract
						|| IsCurrentInterface) 		
						Output.WriteLine ("remove;");					
					else {
						Output.WriteLine ("remove {");
						Indent++;
						GenerateStatements (eventRef.RemoveAccessor.Statements);
						Output.WriteLine ("}");
						Indent--;
					}
				}
			
				Indent--;
				Output.WriteLine ("}");
			}
			else 
				Output.WriteLine (';');
						
		}

		protected void GenerateField (CodeMemberField field)
		{			
			// The order is attributes, access modifier, field modifiers, type and name, optional
			// initializer, semicolon; a public static int Count initialised to 0 would read public
			// static int Count = 0;.
			if (field.CustomAttributes.Count > 0)
				OutputAttributeDeclarations (field.CustomAttributes);

			OutputMemberAccessModifier (field.Attributes);
			OutputFieldScopeModifier (field.Attributes);
			OutputTypeNamePair (field.Type, field.Name);

			CodeExpression initExpression = field.InitExpression;
			if (initExpression != null) {
				Output.Write(" = ");
				GenerateExpression (initExpression);
			}
			Output.WriteLine(';');
		}

		protected virtual void GenerateOperatorDeclaratorExpression (CodeOperatorDeclaratorExpression e)
		{	
			// Builds only the operator signature; GenerateMemberOperator writes the modifiers
			// before it. BinaryOperator writes one parameter, as in R operator + (T a), and
			// ConditionalOperator writes two. ImplicitOperator and ExplicitOperatorArgChecked
			// write implicit operator R(T a) or explicit operator R(T a).
			switch (e.OperatorType) {
				case CodeOperatorDeclaratorType.BinaryOperator :	
					OutputType (e.ReturnType);
					Output.Write (" operator " + e.Operator + " (");
					OutputType (e.ArgType);					
					Output.Write (" "+ e.ArgName + ")");
					break;
				case CodeOperatorDeclaratorType.ConditionalOperator :
					OutputType (e.ReturnType);
					Output.Write (" operator " + e.Operator + " (");
					OutputType (e.ArgType);
					Output.Write (" " + e.ArgName + ", ");
					OutputType (e.SecondArgType);
					Output.Write (" " + e.SecondArgName + ")");
					break;
				case CodeOperatorDeclaratorType.ImplicitOperator :
					Output.Write ("implicit operator ");
					OutputType (e.ReturnType);
					Output.Write ("(");
					OutputType (e.ArgType);
					Output.Write (" " + e.ArgName + ")");
					break;
				case CodeOperatorDeclaratorType.ExplicitOperatorArgUnChecked :
					break;
				case CodeOperatorDeclaratorType.ExplicitOperatorArgChecked :	
					Output.Write ("explicit operator ");
					OutputType (e.ReturnType);
					Output.Write ("(");
					OutputType (e.ArgType);
					Output.Write (" " + e.ArgName + ")");
					break;
				case CodeOperatorDeclaratorType.UnaryOperator :
					break;
			}
		}

		protected virtual void GenerateMemberOperator (CodeMemberOperator op)
		{			
			// Operators are written only in classes and structs; elsewhere nothing is output. The
			// opening brace follows the declarator on the same line, and the statements sit one
			// level deeper.
			if (!IsCurrentClass && !IsCurrentStruct)
				return;

			OutputMemberAccessModifier (op.Attributes);
			OutputMemberScopeModifier (op.Attributes);
			GenerateOperatorDeclaratorExpression (op.OperatorDeclaration);
			Output.WriteLine ("{");
			Indent++;
			GenerateStatements (op.Statements);
			Indent--;
			Output.WriteLine ("}");
		}

		protected void GenerateSnippetMember(CodeSnippetTypeMember member)
		{
			// Operator members are first generated through GenerateMemberOperator. The snippet
			// Text is then written for operators and plain snippets alike, with no line break
			// added.
			if ((member as CodeMemberOperator) != null)
				GenerateMemberOperator((CodeMemberOperator)member);		

			Output.Write (member.Text);
		}

		protected void GenerateEntryPointMethod (CodeEntryPointMethod method, CodeTypeDeclaration declaration)
		{
			// Renames the method object itself to Main before generating it, so the tree node
			// keeps that name afterwards.
			method.Name = "Main";
			GenerateMethod (method, declaration);
		}

		protected virtual void GenerateMethod (CodeMemberMethod method, CodeTypeDeclaration declaration)
		{
			// Methods are written only in classes, interfaces and structs.
			if (!IsCurrentClass && !IsCurrentInterface && !IsCurrentStruct)
				return;
			
			if (method.CustomAttributes.Count > 0)
				OutputAttributeDeclarations (method.CustomAttributes);

			MemberAttributes attributes = method.Attributes;
			OutputMemberAccessModifier (attributes);
			OutputMemberScopeModifier (attributes);
			OutputType (method.ReturnType);
			Output.Write (' ');

			// An explicit interface implementation puts the interface type before the name, giving
			// R IFoo.Name(...).
			CodeTypeReference privateImplementationType = method.PrivateImplementationType;

			if (privateImplementationType != null) {
				OutputType (privateImplementationType);
				Output.Write ('.');
			}

			Output.Write (method.Name);
			Output.Write ('(');
			OutputParameters (method.Parameters);
			Output.Write (')');
			// Inside an interface, when the masked scope bits equal Abstract, or when External is
			// set, the signature ends with a semicolon. Otherwise the statements go in a braced
			// body one level deeper.
			if ((attributes & MemberAttributes.ScopeMask) == MemberAttributes.Abstract 
				|| IsCurrentInterface
				|| (attributes & MemberAttributes.External) != 0)
				Output.WriteLine (';');
			else {
				Output.WriteLine (" {");
				Indent++;
				GenerateStatements (method.Statements);
				Indent--;
				Output.WriteLine ('}');
			}
		}

		protected virtual void GenerateProperty (CodeMemberProperty property, CodeTypeDeclaration declaration)
		{
			// The header is attributes, modifiers, type, an optional interface prefix and the
			// name, followed by an accessor block. Accessor attributes are written only when the
			// accessor object exists. Inside an interface, or when the masked scope bits equal
			// Abstract, accessors are written as get; and set;. Otherwise their statements go
			// between braces one level deeper.
			if (property.CustomAttributes.Count > 0)
				OutputAttributeDeclarations (property.CustomAttributes);

			MemberAttributes attributes = property.Attributes;
			OutputMemberAccessModifier (attributes);
			OutputMemberScopeModifier (attributes);
			OutputType (property.Type);
			Output.Write (' ');
			if (property.PrivateImplementationType != null) {
				OutputType (property.PrivateImplementationType);
				Output.Write ('.');
			}
			Output.Write (property.Name);
			Output.WriteLine (" {");
			Indent++;
	
			if (property.HasGet) {
				if (property.GetAccessor != null && property.GetAccessor.CustomAttributes.Count > 0)
					OutputAttributeDeclarations (property.GetAccessor.CustomAttributes);
				if ((attributes & MemberAttributes.ScopeMask) == MemberAttributes.Abstract 
					|| IsCurrentInterface) 					
					Output.WriteLine ("get;");					
				else {
					Output.WriteLine ("get {");
					Indent++;
					GenerateStatements (property.GetAccessor.Statements);
					Output.WriteLine ("}");
					Indent--;
				}
			}	
	
			if (property.HasSet) {
				if (property.SetAccessor != null && property.SetAccessor.CustomAttributes.Count > 0)
					OutputAttributeDeclarations (property.SetAccessor.CustomAttributes);

				if ((attributes & MemberAttributes.ScopeMask) == MemberAttributes.Abstract 
					|| IsCurrentInterface) 					
					Output.WriteLine ("set;");					
				else {
					Output.WriteLine ("set {");
					Indent++;
					GenerateStatements (property.SetAccessor.Statements);
					Output.WriteLine ("}");
					Indent--;
				}
			}	
	
			Indent--;
			Output.WriteLine ("}");
		}

		protected virtual void GenerateIndexer (CodeMemberIndexer indexer, CodeTypeDeclaration declaration)
		{
			// Laid out like GenerateProperty except for the name part, which is an optional
			// Identifier prefix and this[params]; an indexer with Identifier IList and one int
			// parameter i writes T IList.this[int i] {.
			if (indexer.CustomAttributes.Count > 0)
				OutputAttributeDeclarations (indexer.CustomAttributes);

			MemberAttributes attributes = indexer.Attributes;
			OutputMemberAccessModifier (attributes);
			OutputMemberScopeModifier (attributes);
			OutputType (indexer.IndexerDeclarator.Type);
			Output.Write(" ");
			if (indexer.IndexerDeclarator.Identifier != null)
				Output.Write (indexer.IndexerDeclarator.Identifier + ".");
			Output.Write ("this[");
			OutputParameters (indexer.IndexerDeclarator.Params);
			Output.Write ("]");
			Output.WriteLine (" {");
			Indent++;
	
			if (indexer.HasGet) {
				if (indexer.GetAccessor != null && indexer.GetAccessor.CustomAttributes.Count > 0)
					OutputAttributeDeclarations (indexer.GetAccessor.CustomAttributes);
				if ((attributes & MemberAttributes.ScopeMask) == MemberAttributes.Abstract 
					|| IsCurrentInterface) 										
					Output.WriteLine ("get;");										
				else {
					Output.WriteLine ("get {");
					Indent++;
					GenerateStatements (indexer.GetAccessor.Statements);
					Output.WriteLine ("}");
					Indent--;
				}
			}	
	
			if (indexer.HasSet) {
				if (indexer.SetAccessor != null && indexer.SetAccessor.CustomAttributes.Count > 0)
					OutputAttributeDeclarations (indexer.SetAccessor.CustomAttributes);

				if ((attributes & MemberAttributes.ScopeMask) == MemberAttributes.Abstract 
					|| IsCurrentInterface)
					Output.WriteLine ("set;");					
				else {
					Output.WriteLine ("set {");
					Indent++;
					GenerateStatements (indexer.SetAccessor.Statements);
					Output.WriteLine ("}");
					Indent--;
				}
			}	
	
			Indent--;
			Output.WriteLine ("}");
		}

		protected void GenerateConstructor (CodeConstructor constructor, CodeTypeDeclaration declaration)
		{			
			// Constructors are written only in classes and structs. The name is written as stored,
			// with the parameters joined by ", ".
			if (!IsCurrentClass && !IsCurrentStruct) 
				return;

			if (constructor.CustomAttributes.Count > 0)
				OutputAttributeDeclarations (constructor.CustomAttributes);

			MemberAttributes attributes = constructor.Attributes;
			OutputMemberAccessModifier (attributes);
			OutputMemberScopeModifier (attributes);
			OutputIdentifier (constructor.Name);
			Output.Write ("(");
			OutputParameters (constructor.Parameters);
			Output.Write (")");
			// Each non-empty argument list ends the signature line with a colon and writes
			// base(...) or this(...) on the next line, one level deeper. The indent is lowered
			// again before the opening brace is appended to that same line.
			if (constructor.BaseConstructorArgs.Count > 0) {
				Output.WriteLine (":");
				Indent++;
				Output.Write ("base(");
				OutputExpressionList (constructor.BaseConstructorArgs);
				Output.Write (")");
				Indent--;
			}


			if (constructor.ChainedConstructorArgs.Count > 0) {
				Output.WriteLine (":");
				Indent++;
				Output.Write ("this(");
				OutputExpressionList (constructor.ChainedConstructorArgs);
				Output.Write (")");
				Indent--;
			}

			Output.WriteLine (" {");
			Indent++;
			GenerateStatements (constructor.Statements);
			Indent--;
			Output.WriteLine ("}");
		}

		protected void GenerateDestructor (CodeDestructor destructor, CodeTypeDeclaration declaration)
		{			
			// Destructors are written only in classes and structs, and with no access or scope
			// modifiers, giving ~Name() and a braced body.
			if (!IsCurrentClass && !IsCurrentStruct) 
				return;

			if (destructor.CustomAttributes.Count > 0)
				OutputAttributeDeclarations (destructor.CustomAttributes);

			
			Output.Write ("~");
			OutputIdentifier (destructor.Name);
			Output.Write ("(");
			Output.Write (")");
			
			Output.WriteLine (" {");
			Indent++;
			GenerateStatements (destructor.Statements);
			Indent--;
			Output.WriteLine ("}");
		}

		protected void GenerateTypeConstructor (CodeTypeConstructor constructor)
		{			
			// A static constructor is written as static Name() with no access modifier and no
			// parameters, and only in classes and structs.
			if (!IsCurrentClass && !IsCurrentStruct) 
				return;

			if (constructor.CustomAttributes.Count > 0)
				OutputAttributeDeclarations (constructor.CustomAttributes);
				           
			Output.Write ("static ");
			OutputIdentifier (constructor.Name);
			Output.Write ("(");
			Output.Write (")");
			Output.WriteLine (" {");
			Indent++;
			GenerateStatements (constructor.Statements);
			Indent--;
			Output.WriteLine ("}");
		}

		protected void GenerateTypeStart (CodeTypeDeclaration declaration)
		{
			// The #line pair here surrounds only the type header. The end directive is written
			// right after the opening brace, so it does not cover the members.
			if (pragma )
				GenerateLinePragmaStart(declaration.SourceLocation);

			if (declaration.CustomAttributes.Count > 0)
				OutputAttributeDeclarations (declaration.CustomAttributes);

			// A delegate is written as one complete line ending in ); with no brace and no indent
			// change, which is why GenerateTypeEnd skips the closing brace for delegates. Only
			// public and private are written; the other nested visibilities write no keyword.
			if (IsCurrentDelegate) {
				switch (declaration.TypeAttributes & TypeAttributes.VisibilityMask) {
					case TypeAttributes.Public :
					case TypeAttributes.NestedPublic :
						Output.Write ("public ");
						break;
					case TypeAttributes.NestedPrivate :
						Output.Write ("private ");
						break;
					case TypeAttributes.NestedAssembly :	
					case TypeAttributes.NestedFamANDAssem :
					case TypeAttributes.NestedFamORAssem :
					case TypeAttributes.NestedFamily :
						break;
				}

				Output.Write ("delegate ");
				// A null ReturnType, or one whose mapped output is the text System.void, writes
				// void; otherwise the mapped type name is written.
				if (GetTypeOutput (((CodeTypeDelegate)declaration).ReturnType) == "System.void" 
					|| ((CodeTypeDelegate)declaration).ReturnType == null)
					Output.Write ("void");
				else 
					Output.Write (GetTypeOutput (((CodeTypeDelegate)declaration).ReturnType));

				Output.Write (" " + declaration.Name +  " ");
				Output.Write ('(');
				OutputParameters (((CodeTypeDelegate)declaration).Parameters);
				Output.WriteLine (");");
			}
			else {

				// protected internal is written only when both flag tests pass. The remaining
				// visibility and kind keywords come from OutputTypeAttributes.
				if ((declaration.Attributes & MemberAttributes.ProtectedOrInternal) != 0 
					&& (declaration.Attributes & MemberAttributes.ProtectedAndInternal) != 0)
					Output.Write ("protected internal ");	  // protected internal
	    	
				OutputTypeAttributes (declaration.TypeAttributes, declaration.IsStruct, declaration.IsEnum);
				Output.Write (declaration.Name);
				Output.Write (' ');

				// Base types follow a colon, separated by ", ", as in : Base, IOne; with no base
				// types nothing is written. The opening brace then raises the indent for the
				// members.
				IEnumerator en = declaration.BaseTypes.GetEnumerator ();

				if (en.MoveNext ()) {
					CodeTypeReference type = (CodeTypeReference) en.Current;
					Output.Write (": ");
					OutputType (type);
					while (en.MoveNext ()) {
						Output.Write (", ");
						OutputType ((CodeTypeReference) en.Current);
					}
					Output.Write (' ');
				}

				Output.WriteLine ("{");
				Indent++;
			}

			if (pragma )
			GenerateLinePragmaEnd(declaration.SourceLocation);
		}

		protected void GenerateTypeEnd (CodeTypeDeclaration declaration)
		{
			// Mirrors GenerateTypeStart: a delegate opened no brace and no indent level, so only
			// non-delegates close one here. This relies on currentType still naming the same type
			// as at the start.
			if (!IsCurrentDelegate) {
				Indent--;
				Output.WriteLine  ("}");
			}
		}

		protected void GenerateNamespaceStart (CodeNamespace ns, bool isNested)
		{
			if (pragma)
				GenerateLinePragmaStart(ns.SourceLocation);

			// Top-level namespaces write FullName and nested ones their short Name, since a nested
			// block already sits inside its parent. A null or empty name opens no block and leaves
			// the indent unchanged, so the contents stay in the enclosing scope.
			string nsName = "";
			if (isNested)
				nsName = ns.Name;
			else
				nsName = ns.FullName;

			if (nsName != null && nsName != "") {
				Output.Write ("namespace ");
				Output.Write (nsName);
				Output.WriteLine (" {");
				Indent++;
			}
		}

		protected void GenerateNamespaceEnd (CodeNamespace ns)
		{
			// A brace is closed and the indent lowered only when Name is non-empty.
			string nsName = ns.Name;
			if (nsName != null && nsName != "") {
				Indent--;
				Output.WriteLine ("}");
			}

			if (pragma)
				GenerateLinePragmaEnd(ns.SourceLocation);
		}

		protected void GenerateNamespaceImport (CodeNamespaceImport import)
		{
			// Aliased imports are written as "using Alias = Namespace;", with the alias first.
			CodeNamespaceImportAlias importAlias = import as CodeNamespaceImportAlias;
			
			if (importAlias != null) {
				Output.Write ("using ");
				Output.Write (importAlias.Alias);
				Output.Write (" = ");
				Output.Write (import.Namespace);
				Output.WriteLine (';');
			}
			else {
				Output.Write ("using ");
				Output.Write (import.Namespace);
				Output.WriteLine (';');
			}
      
		}

		/// <summary>
		/// Generates code for starting attribute block declaration.
		/// </summary>
		protected void GenerateAttributeDeclarationsStart (CodeAttributeDeclarationCollection attributes)
		{
			Output.Write ('[');
		}
		/// <summary>
		/// Generates code for ending attribute block declaration.
		/// </summary>
		protected void GenerateAttributeDeclarationsEnd (CodeAttributeDeclarationCollection attributes)
		{
			// Each attribute gets its own bracket pair, and the closing bracket ends the line.
			Output.WriteLine (']');
		}
    
		/// <summary>
		/// Prints the output name of the specified type.
		/// </summary>
		protected void OutputType (CodeTypeReference type) 
		{
			// Writes the C# spelling from GetTypeOutput; a null reference writes nothing.
			Output.Write (GetTypeOutput (type));
		}


		/// <summary>
		/// Converts the string into a string literal for use as
		/// a code snippet.
		/// </summary>
		protected string QuoteSnippetString(string value) 
		{
			// Plain string literals use the C-style quoter; the verbatim form is chosen in
			// GeneratePrimitiveExpression instead.
			return QuoteSnippetStringCStyle(value);
		}

		/// <summary>
		/// Converts the string into a string literal for use as
		/// a code snippet - VERBATIM Style
		/// </summary>
		protected string QuoteSnippetStringVerbatimStyle(string value)
		{
			// In a verbatim literal only the double quote needs escaping, and it is doubled;
			// everything else, backslashes and line breaks included, is copied unchanged. The text
			// a"b becomes @"a""b".
			int length = value.Length;
			StringBuilder b = new StringBuilder(length);
			b.Append("@\"");
			for (int i=0; i < length; i++) {
				if( value[i] == '"')
					b.Append("\"\"");
				else
					b.Append(value[i]);
			}
			b.Append("\"");
			return b.ToString();
		}

		/// <summary>
		/// Converts the string into a string literal for use as
		/// a code snippet - C Style
		/// </summary>
		protected string QuoteSnippetStringCStyle(string value) 
		{
			// Double quotes and NUL are handled before the switch. The switch escapes the other
			// control characters and doubles the backslash, so a tab becomes \t. A single quote is
			// copied unchanged, since it needs no escape inside a double-quoted literal. The
			// StringBuilder starts at the input length and grows as escapes add characters.
			int length = value.Length;
			StringBuilder b = new StringBuilder(length);
			b.Append("\"");
			for (int i=0; i<length; i++) {
				if (value[i] == '"')
					b.Append("\\\"");
				else if (value[i] == '\0')
					b.Append("\\0");
				else {
					switch (value[i])
					{
						case '\a' :
							b.Append("\\a");
							break;
						case '\b' :
							b.Append("\\b");
							break;
						case '\n' :
							b.Append("\\n");
							break;			
						case '\t' :
							b.Append("\\t");
							break;
						case '\v':
							b.Append("\\v");
							break;
						case '\r' :
							b.Append("\\r");
							break;
						case '\\' :
							b.Append("\\\\");
							break;
						case '\f' :
							b.Append("\\f");
							break;
						case '"' :
							b.Append("\\\"");
							break;
						case '\'' :
							b.Append("'");
							break;
						default :
							b.Append(value[i]);
							break;
					}
				}
			}
			b.Append("\"");			
			return b.ToString(); 
		}

		/// <summary>
		/// Writes T name, an optional = init, and a semicolon, the same shape as
		/// GenerateVariableDeclarationStatement.
		/// </summary>
		private void GenerateDeclaration (
			CodeTypeReference type, string name, 
			CodeExpression initExpression)
		{
			OutputTypeNamePair (type, name);
			if (initExpression != null) {
				Output.Write (" = ");
				GenerateExpression (initExpression);
			}
			Output.WriteLine (';');
		}

		/// <summary>
		/// Writes target.member; the target is required because GenerateExpression throws for null.
		/// </summary>
		private void GenerateMemberReferenceExpression (CodeExpression targetObject, string memberName)
		{
			GenerateExpression (targetObject);
			Output.Write ('.');
			Output.Write (memberName);
		}

		protected virtual void GenerateDoubleValue (double d)
		{
			// InvariantCulture ensures a '.' decimal separator whatever the machine's culture, so
			// 1.5 never comes out as "1,5". The D suffix keeps 1.0 a double when it prints as "1".
			Output.Write(d.ToString(CultureInfo.InvariantCulture) + "D");
		}

		protected virtual void GenerateDecimalValue (decimal d) 
		{
			// Decimals take invariant formatting and the M suffix, so 2.5m writes 2.5M.
			Output.Write(d.ToString(CultureInfo.InvariantCulture) + "M");
		}

		protected virtual void GenerateSingleFloatValue (float d) 
		{
			// Floats take invariant formatting and the F suffix, so 1.5f writes 1.5F whatever the
			// machine's culture.
			Output.Write(d.ToString( CultureInfo.InvariantCulture)+"F");
		}

		protected virtual void OutputAttributeArgument (CodeAttributeArgument argument) 
		{		  
			// Named arguments are written as Name=value with no spaces; positional ones are just
			// the value.
			if (argument is CodeAttributeNamedArgument) {
				Output.Write(((CodeAttributeNamedArgument)argument).Name);
				Output.Write('=');
			}
			GenerateExpression(argument.Value);        
		}

		/// <summary>
		/// Writes one attribute as [target: Name(args)] followed by a line break. The target prefix
		/// comes from Target and is left empty for any value not in the switch. Arguments are
		/// joined by a bare comma, so an assembly-targeted attribute Foo with arguments 1 and X = 2
		/// writes [assembly: Foo(1,X=2)].
		/// </summary>
		private void OutputAttributeDeclaration (CodeAttributeDeclaration attribute) 
		{
			GenerateAttributeDeclarationsStart (null);
			string target="";

			switch (attribute.Target) {
				case AttributeTargets.Assembly :
					target = "assembly: ";
					break;
				case AttributeTargets.Event :
					target = "event: ";
					break;
				case AttributeTargets.Field :
					target = "field: ";
					break;
				case AttributeTargets.Indexer :
					target = "indexer: ";
					break;
				case AttributeTargets.Method :
					target = "method: ";
					break;
				case AttributeTargets.Module :
					target = "module: ";
					break;
				case AttributeTargets.Operator :
					target = "operator: ";
					break;
				case AttributeTargets.Parameter :
					target = "param: ";
					break;
				case AttributeTargets.Property :
					target = "property: ";
					break;
				case AttributeTargets.ReturnValue :
					target = "return: ";
					break;
				case AttributeTargets.Type :
					target = "type: ";
					break;
			}

			Output.Write (target + attribute.Name);
			Output.Write('(');

			IEnumerator en = attribute.Arguments.GetEnumerator();
			if (en.MoveNext ()) {
				OutputAttributeArgument((CodeAttributeArgument) en.Current);

				while (en.MoveNext ()) {
					Output.Write (',');
					OutputAttributeArgument ((CodeAttributeArgument) en.Current);				
				}
			}

			Output.Write(')');
			GenerateAttributeDeclarationsEnd (null);
		}

		protected virtual void OutputAttributeDeclarations (CodeAttributeDeclarationCollection attributes)
		{   
			// Each declaration already ends its line, so the extra line break between them leaves
			// a blank line between consecutive attributes.
			IEnumerator en = attributes.GetEnumerator();
			if (en.MoveNext ()) {
				OutputAttributeDeclaration((CodeAttributeDeclaration)en.Current);
				
				while (en.MoveNext ()) {
					Output.WriteLine();
					OutputAttributeDeclaration ((CodeAttributeDeclaration)en.Current);
				}
			}
		}

		/// <summary>
		/// Generates code for a field scope (such as "const", "static" or "readonly").
		/// </summary>
		protected virtual void OutputFieldScopeModifier (MemberAttributes attributes)
		{
			// New is compared against the whole VTableMask, so it is written only when those bits
			// equal New exactly. The remaining modifiers are independent flag tests written in the
			// fixed order const, static, readonly, volatile.
			if ((attributes & MemberAttributes.VTableMask) == MemberAttributes.New)
				Output.Write ("new ");
			if ((attributes & MemberAttributes.Const) != 0)
				Output.Write ("const ");
			if ((attributes & MemberAttributes.Static) != 0)
				Output.Write ("static ");
			if ((attributes & MemberAttributes.ReadOnly) != 0)
				Output.Write ("readonly ");
			if ((attributes & MemberAttributes.Volatile) != 0)
				Output.Write ("volatile ");
		}

		/// <summary>
		/// Generates code for an argument's declared direction if specified (such as "ref" or "out").
		/// </summary>
		protected virtual void OutputDirection (FieldDirection direction)
		{
			// In writes in, which GenerateDirectionExpression can emit;
			// GenerateParameterDeclarationExpression never passes In here. Values outside the
			// three cases write nothing.
			switch (direction) {
				case FieldDirection.In :
					Output.Write ("in ");
					break;
				case FieldDirection.Out :
					Output.Write("out ");
					break;
				case FieldDirection.Ref :
					Output.Write ("ref ");
					break;
			}
		}

		/// <summary>
		/// Generates code for the specified expression collection, seperated by commas.
		/// </summary>
		protected virtual void OutputExpressionList (CodeExpressionCollection expressions) 
		{
			// Defaults to a single line with ", " between items.
			OutputExpressionList (expressions, false);
		}

		/// <summary>
		/// Generates code for the specified expression collection, seperated by commas.
		/// newLineBetweenItems indicates if a newline should be printed in between 
		/// each expression.
		/// </summary>
		protected virtual void OutputExpressionList (
			CodeExpressionCollection expressions, 
			bool newLineBetweenItems)
		{
			// The first item is written alone, and each later one is preceded by a comma and then
			// either a line break or a space, so a, b, c come out on one line or on three. An
			// empty collection writes nothing.
			IEnumerator en = expressions.GetEnumerator();
			if (en.MoveNext ()) {
				CodeExpression e = (CodeExpression)en.Current;
				GenerateExpression (e);
				while (en.MoveNext ()) {
					e = (CodeExpression)en.Current;
					Output.Write (',');
					if (newLineBetweenItems)
						Output.WriteLine ();
					else
						Output.Write (' ');
					GenerateExpression (e);
				}
			}
		}

		protected virtual void OutputIdentifier (string ident) 
		{
			// Identifiers are written as given, with no keyword escaping.
			Output.Write (ident);
		}

		/// <summary>
		/// Generates code for a member access modifier (such as "public" or "private").
		/// </summary>
		protected virtual void OutputMemberAccessModifier (MemberAttributes attributes)
		{
			if ((attributes & MemberAttributes.Public) != 0)
				Output.Write ("public ");
			else if ((attributes & MemberAttributes.Private) != 0)
				Output.Write ("private ");
			
			if ((attributes & MemberAttributes.Assembly) != 0)
				Output.Write ("internal ");
			else if ((attributes & MemberAttributes.ProtectedOrInternal) != 0)
				Output.Write ("internal ");

			if ((attributes & MemberAttributes.FamilyOrAssembly) != 0)
				Output.Write ("internal ");
			else if ((attributes & MemberAttributes.Family) != 0)
				Output.Write ("protected ");

			if ((attributes & MemberAttributes.ProtectedAndInternal) != 0)
				Output.Write ("protected ");
		}

		/// <summary>
		/// Generates code for a member scope (such as a function being marked as "static" or "virtual").
		/// Final, a member that cannot be overridden, is C#'s default and writes nothing.
		/// </summary>
		protected virtual void OutputMemberScopeModifier (MemberAttributes attributes)
		{
			// Each flag whose bits appear in the value adds its keyword independently, in the
			// fixed order abstract, static, override, sealed, virtual, readonly, new, extern,
			// volatile, unsafe, so a value carrying Static and Override writes static override.
			if ((attributes & MemberAttributes.Abstract) != 0)
				Output.Write ("abstract ");
			if ((attributes & MemberAttributes.Static) != 0)
				Output.Write ("static ");
			if ((attributes & MemberAttributes.Override) != 0)
				Output.Write ("override ");
			if ((attributes & MemberAttributes.Sealed) != 0)
				Output.Write ("sealed ");
			if ((attributes & MemberAttributes.Virtual) != 0)
				Output.Write ("virtual ");
			if ((attributes & MemberAttributes.ReadOnly) != 0)
				Output.Write ("readonly ");
			if ((attributes & MemberAttributes.New) != 0)
				Output.Write ("new ");
			if ((attributes & MemberAttributes.External) != 0)
				Output.Write ("extern ");
			if ((attributes & MemberAttributes.Volatile) != 0)
				Output.Write ("volatile ");
			if ((attributes & MemberAttributes.Unsafe) != 0)
				Output.Write ("unsafe ");
		}

		/// <summary>
		/// Generates code for the specified parameter declaration collection.
		/// </summary>
		protected virtual void OutputParameters (CodeParameterDeclarationExpressionCollection parameters)
		{
			// Parameters are joined by ", ", and each goes through GenerateExpression, which
			// routes a parameter declaration to GenerateParameterDeclarationExpression.
			IEnumerator en = parameters.GetEnumerator();
			if (en.MoveNext ()) {
				GenerateExpression ((CodeExpression) en.Current);
				while (en.MoveNext ()) {
					Output.Write (',');
					Output.Write (' ');
					GenerateExpression ((CodeExpression) en.Current);
				}
			}
		}

		/// <summary>
		/// Generates code for an type declaration begin.
		/// </summary>
		protected virtual void OutputTypeAttributes (
			TypeAttributes attributes, 
			bool	isStruct,
			bool	isEnum)			
		{
			// Visibility comes from the masked visibility bits, and Class or any unlisted
			// visibility writes no keyword. Then one kind keyword is chosen, trying struct, enum
			// and interface in that order and falling back to class with optional sealed and
			// abstract before it, so public and sealed bits give public sealed class .
			switch (attributes & TypeAttributes.VisibilityMask) {
				case TypeAttributes.Public :
				case TypeAttributes.NestedPublic :
					Output.Write ("public ");
					break;
				case TypeAttributes.NestedPrivate :
					Output.Write ("private ");
					break;
				case TypeAttributes.NestedFamANDAssem :
					Output.Write ("internal ");
					break;
				case TypeAttributes.Class : 
					break;
			}

			if (isStruct)
				Output.Write ("struct ");
			else if (isEnum)
				Output.Write ("enum ");
			else if ((attributes & TypeAttributes.Interface) != 0)
				Output.Write ("interface ");
			else {
				if ((attributes & TypeAttributes.Sealed) != 0)
					Output.Write ("sealed ");
				if ((attributes & TypeAttributes.Abstract) != 0)
					Output.Write ("abstract ");
				Output.Write ("class ");
			}
			
		}

		protected virtual void OutputTypeNamePair (CodeTypeReference type, string name)
		{
			OutputType (type);
			Output.Write (' ');
			Output.Write (name);
		}

		/// <summary>
		/// Returns the value unchanged, so an identifier that is a C# keyword passes through as is;
		/// CreateValidIdentifier does the same.
		/// </summary>
		public string CreateEscapedIdentifier (string value)
		{
			return value;
		}

		public string CreateValidIdentifier (string value) 
		{
			return value;
		}

		public string GetTypeOutput (CodeTypeReference type)
		{
			// A null reference maps to the empty string, which OutputType then writes as nothing.
			if (type == null)
				return "";

			string output = "";
			// An array type is built from its element type first and then has its own rank
			// appended, so a rank-1 array whose element is int[] becomes int[][]. A non-array
			// BaseType naming a System type that has a C# keyword is replaced by that keyword, and
			// any other name is written as is.
			CodeTypeReference rootType = type.ArrayElementType;
			if (rootType != null)
				output = GetTypeOutput(rootType);
			else if (type.BaseType != null) {
				switch (type.BaseType)
				{
					case "System.Decimal":
						output = "decimal";
						break;
					case "System.Double":
						output = "double";
						break;
					case "System.Single":
						output = "float";
						break;
					case "System.Byte":
						output = "byte";
						break;
					case "System.SByte":
						output = "sbyte";
						break;
					case "System.Int32":
						output = "int";
						break;
					case "System.UInt32":
						output = "uint";
						break;
					case "System.Int64":
						output = "long";
						break;
					case "System.UInt64":
						output = "ulong";
						break;
					case "System.Int16":
						output = "short";
						break;
					case "System.UInt16":
						output =  "ushort";
						break;
					case "System.Boolean":
						output = "bool";
						break;
					case "System.Char":
						output = "char";
						break;
					case "System.String":
						output = "string";
						break;				
					case "System.Object":
						output = "object";
						break;
					case "System.Void":
						output = "void";
						break;
					default:
						output =  type.BaseType;
						break;
				}
			}

			// Rank n adds n - 1 commas inside one pair of brackets: rank 1 gives [], and rank 3
			// runs the loop twice and gives [,,]. A rank of zero or less adds nothing.
			int rank = type.ArrayRank;
			if (rank > 0) {
				output += "[";
				rank--;
				while(rank > 0) {
					output += ",";
					rank--;
				}
				output += "]";
			}
			return output;
		}

		/// <summary>
		/// Accepts every identifier.
		/// </summary>
		public bool IsValidIdentifier(string identifier) 
		{
			return true;
		}

		public bool Supports (GeneratorSupport supports)
		{
			// Any request containing the Win32Resources bit answers false, even when combined with
			// other features; every other request answers true.
			if ((supports & GeneratorSupport.Win32Resources) != 0) 
				return false;
			else 
				return true;
		}

		/// <summary>
		/// Performs no check and never throws.
		/// </summary>
		public void ValidateIdentifier (string identifier) 
		{	}

		private void InitOutput (TextWriter output, CodeGeneratorOptions options)
		{
			// A null options argument is replaced by defaults, so options is never null after
			// this. The caller's writer is wrapped anew on each call, which starts the indent
			// level at zero for that run.
			if (options == null)
				options = new CodeGeneratorOptions ();
			this.output = new IndentedTextWriter (output, options.IndentString); 
			this.options = options;
		}

		public virtual void GenerateCodeFromCompileUnit (CodeCompileUnit compileUnit, TextWriter output)
		{
			// Passes the options field rather than a parameter, so the first call on a new
			// generator, while that field is still null, gets default options, and later calls
			// reuse those from the previous run.
			InitOutput (output, options);
			GenerateCompileUnit (compileUnit);
		}

		public virtual void GenerateCodeFromExpression (
			CodeExpression expression, 
			TextWriter output, 
			CodeGeneratorOptions options)
		{
			InitOutput (output, options);
		}

		public virtual void GenerateCodeFromStatement (
			CodeStatement statement, 
			TextWriter output,
			CodeGeneratorOptions options)
		{
			InitOutput (output, options);
		}

		public virtual void GenerateEnum (CodeTypeDeclaration e) 
		{
			// Enum members are written on one line, each field as Name or Name = value and
			// separated by ", ", so fields A and B = 2 give A, B = 2 and then a line break. A
			// member's attributes are written before its name.
			IEnumerator members = e.Members.GetEnumerator ();
			if (members.MoveNext ()) {
				CodeTypeMember m = (CodeTypeMember)members.Current;
				if (m is CodeMemberField) {
					CodeMemberField field = (CodeMemberField)m;
					if (field.CustomAttributes.Count > 0)
						OutputAttributeDeclarations (field.CustomAttributes);

					Output.Write (field.Name);
					if (field.InitExpression != null) {
						Output.Write (" = ");
						GenerateExpression (field.InitExpression);
					}
				}
				while (members.MoveNext ()) {
					Output.Write (',');
					Output.Write (' ');
					m = (CodeTypeMember)members.Current;
					if (m is CodeMemberField) {
						CodeMemberField field = (CodeMemberField)m;
						if (field.CustomAttributes.Count > 0)
							OutputAttributeDeclarations (field.CustomAttributes);

						Output.Write (field.Name);
						if (field.InitExpression != null) {
							Output.Write (" = ");
							GenerateExpression (field.InitExpression);
						}
					}
				}
			}
			Output.WriteLine ();	
		}

		/// <summary>
		/// Generates code for the specified type declaration.
		/// </summary>	
		public virtual void GenerateType (CodeTypeDeclaration type)
		{
			if (debug) {				
				Console.WriteLine("Generating type " + type.Name);	
			}
			
			// Saving and restoring currentType around the body lets nested types recurse through
			// this method and hand the outer type back afterwards, so the IsCurrent... checks
			// answer for the outer type again for its remaining members.
			CodeTypeDeclaration saveCurrentType = currentType;
			currentType = type;

			GenerateTypeStart (type);

			// Enums get their member list from GenerateEnum instead of the member-by-member
			// dispatch.
			if (IsCurrentEnum)
				GenerateEnum (type);
			else {
				foreach (CodeTypeMember member in type.Members) {
					CodeTypeMember saveCurrentMember = currentMember;
					currentMember = member;

					// no blank line is emitted for a member pointcut
					if (options.BlankLinesBetweenMembers && !(member is CodeMemberPointcut))
						Output.WriteLine ();				

					// Each member goes to the first generator whose as-cast succeeds, tested in
					// the order indexer, event, field, static constructor, constructor,
					// destructor, method, property, snippet, nested type. A member class deriving
					// from an earlier-tested class is handled by that earlier branch, so
					// reordering can change output. A member matching none of these produces no
					// member text.
					CodeMemberIndexer indexer = member as CodeMemberIndexer;
					if (indexer != null) {
						GenerateIndexer (indexer, type);
						continue;
					}
					CodeMemberEvent eventRef = member as CodeMemberEvent;
					if (eventRef != null) {
						GenerateEvent (eventRef, type);
						continue;
					} 
					CodeMemberField field = member as CodeMemberField;
					if (field != null) {
						GenerateField (field);
						continue;
					}
					CodeTypeConstructor typeConstructor = member as CodeTypeConstructor;
					if (typeConstructor != null) {
						GenerateTypeConstructor (typeConstructor);
						continue;
					}
					CodeConstructor constructor = member as CodeConstructor;
					if (constructor != null) {
						GenerateConstructor (constructor, type);
						continue;
					}
					CodeDestructor destructor = member as CodeDestructor;
					if (destructor != null) {
						GenerateDestructor (destructor, type);
						continue;
					}
					CodeMemberMethod method = member as CodeMemberMethod;
					if (method != null) {
						if (debug) {
							Console.WriteLine("Before Generating Method " + method.Name);				
						}
							
						GenerateMethod (method, type);
						continue;
					}
					CodeMemberProperty property = member as CodeMemberProperty;
					if (property != null) {
						GenerateProperty (property, type);
						continue;
					}
					CodeSnippetTypeMember snip = member as CodeSnippetTypeMember;
					if (snip != null) {
						GenerateSnippetMember (snip);
						continue;
					}
					CodeTypeDeclaration nestedType = member as CodeTypeDeclaration;
					if (nestedType != null) {
						GenerateType (nestedType);
						continue;
					}
					currentMember = saveCurrentMember;
				}
			}
			GenerateTypeEnd (type);
			currentType = saveCurrentType;
		}

		public virtual void GenerateCodeFromType(
			CodeTypeDeclaration type, 
			TextWriter output, 
			CodeGeneratorOptions options)
		{
			// InitOutput runs first to set the writer and options. The type is then written as the
			// root, with no file header and no namespace filtering.
			InitOutput (output, options);
			GenerateType (type);		
		}
	}
}
