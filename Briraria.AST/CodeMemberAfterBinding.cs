/*
 * Weaves after bindings, which call the named Method of the enclosing type instead of a generated
 * advice method. Plan follows the same path as after advice: PrePlan adjusts the attributes and
 * fills in the bindings. Instance-level bindings are then recorded in the per-class match set with
 * the join point flagged. Type-level bindings append a call to Method after each matched join
 * point. The argument loop covers every parameter, so the join point is passed wherever its
 * binding puts it and is not added at the end.
 */
using System;
using System.CodeDom;
using System.Collections;
using System.Runtime.InteropServices;
using Briraria.AST.Crosscuts.JoinPoints;
using Briraria.AST.Crosscuts.Matching;
using Briraria.Utils;

namespace Briraria.AST
{
    /// <summary>
    /// After binding. Type-level bindings add a call to Method after each matched join point.
    /// </summary>
    [Serializable, ClassInterface(ClassInterfaceType.AutoDispatch), ComVisible(true)]
	public class CodeMemberAfterBinding : CodeMemberBinding
	{
        public CodeMemberAfterBinding(CodeCrosscutDeclaration cd, string method_name, CodeParameterDeclarationExpressionCollection Params) : base(cd, method_name, Params)
        {
            this.Kind = CodeMemberCrosscutKind.After;
        }
        
        public CodeMemberAfterBinding(CodeAttributeDeclarationCollection atrs, MemberAttributes atribs, CodePointcutExpression Pointcut, string method_name, CodeParameterDeclarationExpressionCollection Params) : base(atrs, atribs, Pointcut, method_name, Params)
        {   
            this.Kind = CodeMemberCrosscutKind.After;
        }
	
        #region Plan
        public override void Plan(CodeJoinPointCollection Collection, PerClassJoinpointMatchCollection Set)
        {
            // PrePlan must come first, because it can change Attributes, and the InstanceLevel
            // test below depends on the adjusted value.
            CodeJoinPointCollection temp = PrePlan(Collection);
			
            if((Attributes & MemberAttributes.InstanceLevel) != 0)
            {
                IEnumerator enumerator = temp.GetEnumerator();
						
                while(enumerator.MoveNext())
                {	
                    CodeJoinPoint jp = (CodeJoinPoint)enumerator.Current;
                    // As with after advice, the flag together with the per-class entry has the
                    // call woven with the instance.
                    jp.InstanceLevelAfter = true;
										
                    Set.Add(jp.Parent, this, jp);
                }						
            }
            else
            {
                // Here any enclosing type is accepted, whereas after advice requires an aspect.
                string fullName = FullName((CodeTypeDeclaration)Parent);

                IEnumerator enumerator = temp.GetEnumerator();

                while(enumerator.MoveNext())
                {
                    CodeExpressionCollection exprCol = new CodeExpressionCollection();
                    
                    CodeJoinPoint jp = (CodeJoinPoint)enumerator.Current;

                    // see if the pointcut has args pointcut
                    for (int i = 0; i < Parameters.Count; i++)
                    {
                        // Arguments are built in parameter order, one for each bound slot. A slot
                        // left at NONE matches no case and adds no argument, so the call then has
                        // fewer arguments than Method has parameters.
                        switch(Binding[i].Binding)
                        {
                            case CodeParameterBindingType.THIS:
                                exprCol.Add(ASTFactory.THIS);
                                break;
                            case CodeParameterBindingType.TARGET:
                                exprCol.Add(jp.MakeArgTarget());
                                break;
                            case CodeParameterBindingType.RETURN:
                                exprCol.Add(jp.ThisResult);
                                break;
                            case CodeParameterBindingType.ARGUMENTS:
                                throw new NotImplementedException(" Args pointcut for type level binding. Send e-mail to bugs@aspectcompiler.example to report this bug.");
                            case CodeParameterBindingType.THISJOINPOINT:
                                // Unlike after advice, the join point is passed here at its bound
                                // position.
                                exprCol.Add(new CodeIdentifierExpression(jp.ThisJoinPoint.Name));
                                break;
                            case CodeParameterBindingType.AROUNDPTR:
                                // The error is reported, no argument is added, and the remaining
                                // parameters are still processed.
                                Report.Error(-236, SourceLocation.FileName, SourceLocation.LineNumber, "An after binding can not expose around pointer.");
                                break;
                        }
                    }

                    // The call always goes through aspectInstance, even for static join points.
                    CodeInvocationExpression invoke_expr = new CodeInvocationExpression(new CodeIdentifierExpression(fullName + ".aspectInstance." + this.Method), exprCol);

                    // Each matched join point gets its own call statement, appended to the after
                    // statements that are already there.
                    jp.AfterStatements.Add(new CodeExpressionsStatement(invoke_expr));
                }
			}
		}
        #endregion Plan
    }
}
