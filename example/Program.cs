using System;
using System.Linq;
using com.savour.games;

namespace com.savour.games.example
{
    /// <summary>
    /// Ejemplo de uso del Solver: sin argumentos genera un sudoku; con un sudoku de 81 dígitos
    /// (fila a fila, 0 = vacía) lo resuelve.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            Solver solver = new Solver();
            if (args.Length == 0)
            {
                int[,] tabInicial, sol;
                int dif, numeroDeCeldas;
                //Generar devuelve false a veces (tablero aleatorio sin solución): se repite hasta que salga
                while (!solver.Generar(out tabInicial, out sol, out dif, out numeroDeCeldas))
                {
                }
                Imprimir(tabInicial);
                Console.WriteLine("Pistas: " + numeroDeCeldas);
                Console.WriteLine("Dificultad: " + dif);
                Console.WriteLine("Solución:");
                Imprimir(sol);
                return 0;
            }
            if (args.Length != 1 || args[0].Length != 81 || !args[0].All(c => c >= '0' && c <= '9'))
            {
                Console.Error.WriteLine("Uso: Example.exe [81 dígitos, fila a fila, 0 = casilla vacía]");
                return 1;
            }
            int[,] tablero = new int[9, 9];
            for (int i = 0; i < 81; i++)
            {
                tablero[i / 9, i % 9] = args[0][i] - '0';
            }
            int[,] sudoku;
            Console.WriteLine("Soluciones: " + solver.ResolverSudokuDado(tablero, out sudoku));
            Imprimir(sudoku);
            return 0;
        }

        private static void Imprimir(int[,] tablero)
        {
            for (int i = 0; i < 9; i++)
            {
                string fila = "";
                for (int j = 0; j < 9; j++)
                {
                    fila += tablero[i, j];
                }
                Console.WriteLine(fila);
            }
        }
    }
}
