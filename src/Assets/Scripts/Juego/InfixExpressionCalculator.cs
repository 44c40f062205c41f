// PENDIENTE (issue 4): esqueleto
public static class InfixExpressionCalculator {
	public static decimal EvaluateInfix(string expresion){ return 0; }
}
