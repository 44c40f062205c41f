using System.Collections.Generic;
using System.Globalization;

/// <summary>Evalúa una expresión aritmética de números enteros escrita en notación infija, como "12 + 3 * 4",
/// respetando la precedencia de los operadores (algoritmo shunting-yard).</summary>
public static class InfixExpressionCalculator {

	public static decimal EvaluateInfix(string expresion){
		Stack<decimal> valores = new Stack<decimal> ();
		Stack<char> operadores = new Stack<char> ();
		int i = 0;
		while (i < expresion.Length) {
			char c = expresion [i];
			if (char.IsWhiteSpace (c)) {
				i++;
			} else if (char.IsDigit (c)) {
				int inicio = i;
				i++;
				while (i < expresion.Length && char.IsDigit (expresion [i])) {
					i++;
				}
				valores.Push (decimal.Parse (expresion.Substring (inicio, i - inicio), CultureInfo.InvariantCulture));
			} else {
				//antes de guardar el operador se resuelven los anteriores de igual o mayor precedencia
				while (operadores.Count > 0 && precedencia (operadores.Peek ()) >= precedencia (c)) {
					aplicar (valores, operadores.Pop ());
				}
				operadores.Push (c);
				i++;
			}
		}
		while (operadores.Count > 0) {
			aplicar (valores, operadores.Pop ());
		}
		return valores.Pop ();
	}

	private static int precedencia(char operador){
		if (operador == '*' || operador == '/') {
			return 2;
		}
		return 1;
	}

	private static void aplicar(Stack<decimal> valores, char operador){
		decimal derecho = valores.Pop ();
		decimal izquierdo = valores.Pop ();
		switch (operador) {
		case '+':
			valores.Push (izquierdo + derecho);
			break;
		case '-':
			valores.Push (izquierdo - derecho);
			break;
		case '*':
			valores.Push (izquierdo * derecho);
			break;
		case '/':
			valores.Push (izquierdo / derecho);
			break;
		}
	}
}
