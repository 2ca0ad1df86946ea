/*
 * Weaves after advice into the join points its pointcut matches. Plan first calls PrePlan, which
 * adjusts the advice's attributes from the enclosing type, matches the pointcut and fills in the
 * parameter bindings. The resulting InstanceLevel flag then picks one of two paths. Instance-level
 * advice is recorded in the per-class match set. Type-level advice builds one call expression per
 * matched join point and appends it to that join point's after statements.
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
    /// After advice. Instance-level advice is recorded per class. Type-level advice adds a call
    /// statement after each matched join point.
    /// </summary>
    [Serializable, ClassInterface(ClassInterfaceType.AutoDispatch), ComVisible(true)]
	public class CodeMemberAfterAdvice : CodeMemberAdvice
	{
        public CodeMemberAfterAdvice() : base()
        {
            this.Kind = CodeMemberCrosscutKind.After;
        }
        
        public CodeMemberAfterAdvice(CodeParameterDeclarationExpressionCollection Params, CodePointcutExpression Pointcuts) : base(Params, Pointcuts)
        {
            this.Kind = CodeMemberCrosscutKind.After;
        }
	
        #region Plan
        public override void Plan(CodeJoinPointCollection Collection, PerClassJoinpointMatchCollection Set)
        {
            // PrePlan has to run before the test below, because it may set InstanceLevel or Public
            // on this advice's attributes, and the branch must see the adjusted value.
            CodeJoinPointCollection temp = PrePlan(Collection);
			
            if((Attributes & MemberAttributes.InstanceLevel) != 0)
            {
                IEnumerator enumerator = temp.GetEnumerator();
						
                while(enumerator.MoveNext())
                {	
                    // The same advice object is added once for each matched join point, and the
                    // join point's parent is the key in the set.
                    CodeJoinPoint jp = (CodeJoinPoint)enumerator.Current;
                    // Recorded per class, and the join point is flagged, so the call is woven with
                    // the instance.
                    jp.InstanceLevelAfter = true;
										
                    Set.Add(jp.Parent, this, jp);
                }						
            }
            else
            {
                // The cast requires a type-level after advice to sit directly inside an aspect.
                string fullName = FullName((CodeAspectDeclaration)Parent);

                IEnumerator enumerator = temp.GetEnumerator();

                while(enumerator.MoveNext())
                {
                    CodeExpressionCollection exprCol = new CodeExpressionCollection();

                    CodeJoinPoint jp = (CodeJoinPoint)enumerator.Current;

                    // see if the pointcut has args pointcut
                    for (int i = 0; i < Parameters.Count - 1; i++)
                    {
                        // The loop stops at Count - 1, which skips the join point parameter that
                        // the base constructor appended last; that parameter is added after the
                        // loop. For example, an advice with two parameters of its own has Count 3,
                        // so slots 0 and 1 are read here. A binding left at NONE matches no case
                        // and adds no argument.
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
                                throw new NotImplementedException(" Args pointcut for type level advices. Send e-mail to bugs@aspectcompiler.example to report this bug.");
                            case CodeParameterBindingType.THISJOINPOINT:
                                throw new NotImplementedException(" Join point pointcut for type level advices. Send e-mail to bugs@aspectcompiler.example to report this bug.");
                            case CodeParameterBindingType.AROUNDPTR: 
                                // The error is reported and no argument is added, and the loop
                                // goes on to the next parameter instead of stopping the plan.
                                Report.Error(-236, SourceLocation.FileName, SourceLocation.LineNumber, "An after advice can not have an around pointer as argument");
                                break;
                        }
                    }

                    // The join point identifier goes last, which matches the position of the join
                    // point parameter in the advice signature.
                    exprCol.Add(new CodeIdentifierExpression(jp.ThisJoinPoint.Name));

                    // For example, an advice named Briraria_advice_After_3 in aspect A in
                    // namespace N gives the call N.A.aspectInstance.Briraria_advice_After_3(...).
                    CodeInvocationExpression invoke_expr = new CodeInvocationExpression(new CodeIdentifierExpression(fullName + ".aspectInstance." + Name), exprCol);

                    // A static join point has no aspectInstance in scope, so the call goes through
                    // AspectOf() instead.
                    if (jp.IsStatic)
                    {
                        invoke_expr.Expression = new CodeIdentifierExpression(fullName + ".AspectOf()." + Name);
                    }

                    // Each matched join point gets its own statement, added after any after
                    // statements that earlier plans have already placed there.
                    jp.AfterStatements.Add(new CodeExpressionsStatement(invoke_expr));
                }
            }
        }
        #endregion Plan
    }
}
