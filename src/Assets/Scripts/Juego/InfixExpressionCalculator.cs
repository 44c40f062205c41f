using System.Collections.Generic;
using System.Globalization;

/// <summary>Evalúa una expresión aritmética escrita en notación infija, como "12 + 3 * 4" o "(8 - 2) / 3",
/// respetando la precedencia de los operadores y los paréntesis (algoritmo shunting-yard).</summary>
public static class InfixExpressionCalculator {

	public static decimal EvaluateInfix(string expresion){
		Stack<decimal> valores = new Stack<decimal> ();
		Stack<char> operadores = new Stack<char> ();
		bool esperaOperando = true; //un signo menos donde se espera un operando es el signo del número
		int i = 0;
		while (i < expresion.Length) {
			char c = expresion [i];
			if (char.IsWhiteSpace (c)) {
				i++;
			} else if (char.IsDigit (c) || c == '.' || (c == '-' && esperaOperando)) {
				int inicio = i;
				i++;
				while (i < expresion.Length && (char.IsDigit (expresion [i]) || expresion [i] == '.')) {
					i++;
				}
				valores.Push (decimal.Parse (expresion.Substring (inicio, i - inicio), CultureInfo.InvariantCulture));
				esperaOperando = false;
			} else if (c == '(') {
				operadores.Push (c);
				i++;
			} else if (c == ')') {
				while (operadores.Peek () != '(') {
					aplicar (valores, operadores.Pop ());
				}
				operadores.Pop ();
				esperaOperando = false;
				i++;
			} else {
				//antes de guardar el operador se resuelven los anteriores de igual o mayor precedencia
				while (operadores.Count > 0 && operadores.Peek () != '(' && precedencia (operadores.Peek ()) >= precedencia (c)) {
					aplicar (valores, operadores.Pop ());
				}
				operadores.Push (c);
				esperaOperando = true;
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
		default:
			throw new System.FormatException ("Operador desconocido: " + operador);
		}
	}
}
