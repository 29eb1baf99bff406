/*
 * xUnit tests for Solver, written against its public methods. Each test builds a grid from an
 * 81-digit string with Tablero, runs one Solver method, and checks the result with Cadena,
 * AssertValido or AssertCeldasCorrectas. The cases cover generating puzzles, counting solutions,
 * Solve and SudokuSolution, candidate lists, one partial pass, and naked-pair removal. Every test
 * uses a new Solver, except the one that checks reuse of the same instance.
 */
using System;
using System.Collections;
using System.Linq;
using System.Threading.Tasks;
using com.savour.games;
using Xunit;

namespace com.savour.games.tests
{
    public class SolverTests
    {
        private const string Facil = "530070000600195000098000060800060003400803001700020006060000280000419005000080079";
        private const string FacilSolucion = "534678912672195348198342567859761423426853791713924856961537284287419635345286179";
        private const string Dificil = "020008000700000900005761000501000403060250007000003060002000510650400000000000006";
        private const string DificilSolucion = "423598671716342958985761234571986423368254197294173865842637519657419382139825746";
        private const string SinSolucion = "702830060000005980089461070607082401200907806031654207978203610543096000100000300";

        /// <summary>
        /// Character i goes to row i / 9 and column i % 9, so i = 10 lands at (1, 1). A string
        /// shorter than 81 characters throws, and any character other than '0'..'9' gives a value
        /// outside 0..9.
        /// </summary>
        private static int[,] Tablero(string digitos)
        {
            int[,] tablero = new int[9, 9];
            for (int i = 0; i < 81; i++)
            {
                tablero[i / 9, i % 9] = digitos[i] - '0';
            }
            return tablero;
        }

        private static string Cadena(int[,] tablero)
        {
            // A two-dimensional array enumerates in row-major order, so for values 0..9 this is
            // the inverse of Tablero. A value of 10 or more would print two characters and shift
            // every later index.
            return string.Concat(tablero.Cast<int>());
        }

        // Each row, column and box holds 1..9.
        private static void AssertValido(int[,] tablero)
        {
            for (int i = 0; i < 9; i++)
            {
                var fila = Enumerable.Range(0, 9).Select(j => tablero[i, j]);
                var columna = Enumerable.Range(0, 9).Select(j => tablero[j, i]);
                // i picks the box and j the cell inside it. For i = 5 and j = 7 this gives row 3 +
                // 2 = 5 and column 6 + 1 = 7.
                var cubo = Enumerable.Range(0, 9).Select(j => tablero[i / 3 * 3 + j / 3, i % 3 * 3 + j % 3]);
                // Comparing the sorted values with 1..9 rejects both a repeated digit and an empty
                // zero.
                Assert.Equal(Enumerable.Range(1, 9), fila.OrderBy(v => v));
                Assert.Equal(Enumerable.Range(1, 9), columna.OrderBy(v => v));
                Assert.Equal(Enumerable.Range(1, 9), cubo.OrderBy(v => v));
            }
        }

        // Every non-zero cell of parcial holds the value of solucion.
        private static void AssertCeldasCorrectas(int[,] parcial, string solucion)
        {
            string cadena = Cadena(parcial);
            for (int i = 0; i < 81; i++)
            {
                Assert.True(cadena[i] == '0' || cadena[i] == solucion[i], "celda " + i);
            }
        }

        [Fact]
        public async Task Generate_ManyTimes_EachGridFullAndValid()
        {
            // A grid that cannot be finished once made this loop hang: bounded so that a hang fails.
            Task generar = Task.Run(() =>
            {
                // Each of the 300 rounds uses a new Solver, so no state carries over between
                // grids.
                for (int n = 0; n < 300; n++)
                {
                    AssertValido(new Solver().Generate());
                }
            });
            // WhenAny returns whichever task finishes first, so the assert fails if the 60-second
            // delay wins.
            Assert.Same(generar, await Task.WhenAny(generar, Task.Delay(TimeSpan.FromSeconds(60))));
            // Awaiting the task rethrows any assertion that failed inside it, which WhenAny by
            // itself does not do.
            await generar;
        }

        [Fact]
        public void Generar_GivesUniquePuzzleWithItsSolution()
        {
            Solver solver = new Solver();
            int[,] tabInicial, sol;
            int dif, numeroDeCeldas;
            int intentos = 0;
            while (!solver.Generar(out tabInicial, out sol, out dif, out numeroDeCeldas))
            {
                // Capping the retries turns a Generar that never succeeds into a failure instead
                // of a hang.
                Assert.True(++intentos < 1000, "Generar never returned true");
            }

            AssertValido(sol);
            AssertCeldasCorrectas(tabInicial, Cadena(sol));
            // numeroDeCeldas must equal the number of non-zero clues in the puzzle.
            Assert.Equal(numeroDeCeldas, tabInicial.Cast<int>().Count(v => v != 0));
            Assert.True(dif > 0);
            int[,] resuelto;
            // A count of exactly 1 checks that the puzzle has a unique solution, and that this
            // solution matches sol.
            Assert.Equal(1, solver.ResolverSudokuDado(tabInicial, out resuelto));
            Assert.Equal(Cadena(sol), Cadena(resuelto));
        }

        [Fact]
        public void ResolverSudokuDado_ProperPuzzle_GivesOneAndSolution_InputUnchanged()
        {
            int[,] tablero = Tablero(Dificil);
            int[,] sudoku;
            Assert.Equal(1, new Solver().ResolverSudokuDado(tablero, out sudoku));
            Assert.Equal(DificilSolucion, Cadena(sudoku));
            // The input grid must be unchanged, so ResolverSudokuDado has to work on a copy.
            Assert.Equal(Dificil, Cadena(tablero));
        }

        [Fact]
        public void ResolverSudokuDado_CountsNoSolutionAndSeveral()
        {
            int[,] sudoku;
            Assert.Equal(0, new Solver().ResolverSudokuDado(Tablero(SinSolucion), out sudoku));
            // An empty grid has many solutions; the test only requires at least two, so the count
            // may stop early.
            Assert.True(new Solver().ResolverSudokuDado(new int[9, 9], out sudoku) >= 2);
        }

        [Fact]
        public void Solve_EasyPuzzle_Solves()
        {
            int[,] tablero = Tablero(Facil);
            Assert.True(new Solver().Solve(ref tablero));
            Assert.Equal(FacilSolucion, Cadena(tablero));
        }

        [Fact]
        public void Solve_HarderPuzzle_StopsWithRightCells_AndRefusesNoSolution()
        {
            int[,] tablero = Tablero(Dificil);
            // Solve may stop short and return false, but every cell it did fill must match the
            // solution.
            Assert.False(new Solver().Solve(ref tablero));
            AssertCeldasCorrectas(tablero, DificilSolucion);

            // A full grid that breaks a column or a box is not a solution.
            tablero = Tablero(SinSolucion);
            Assert.False(new Solver().Solve(ref tablero));
        }

        [Fact]
        public void Solve_SameSolverAfterAnotherPuzzle_KeepsGivenCells()
        {
            Solver solver = new Solver();
            int[,] tablero = Tablero(Facil);
            Assert.True(solver.Solve(ref tablero));

            tablero = Tablero(Dificil);
            solver.Solve(ref tablero);
            // The given cells are cells of the solution, so an overwritten one fails here too.
            AssertCeldasCorrectas(tablero, DificilSolucion);
        }

        [Fact]
        public void SudokuSolution_SolvesWhereSolveStops_AndRefusesNoSolution()
        {
            bool succeeded = false;
            // The result grid is returned, and success is reported through the ref flag.
            int[,] solucion = new Solver().SudokuSolution(Tablero(Dificil), ref succeeded);
            Assert.True(succeeded);
            Assert.Equal(DificilSolucion, Cadena(solucion));

            // succeeded is still true from the call above, so the next assert proves this call
            // resets it to false.
            new Solver().SudokuSolution(Tablero(SinSolucion), ref succeeded);
            Assert.False(succeeded);
        }

        [Fact]
        public void CalcularCandidatos_GivenCellHoldsItsValue_EmptyCellHoldsNoPeerValue()
        {
            int[,] tablero = Tablero(Facil);
            var candidatos = new Solver().CalcularCandidatos(tablero);

            // A given cell's candidate list holds only its own value.
            Assert.Equal(new[] { 5 }, candidatos[0, 0]);
            // Cell (0, 2) is empty: its solution is 4; its row, column and box hold 5, 3, 7, 6, 9, 8.
            Assert.Contains(FacilSolucion[2] - '0', candidatos[0, 2]);
            for (int k = 0; k < 9; k++)
            {
                Assert.DoesNotContain(tablero[0, k], candidatos[0, 2]);
                Assert.DoesNotContain(tablero[k, 2], candidatos[0, 2]);
                // k / 3 and k % 3 cover rows 0..2 and columns 0..2, the box that holds cell (0,
                // 2).
                Assert.DoesNotContain(tablero[k / 3, k % 3], candidatos[0, 2]);
            }
        }

        [Fact]
        public void PartialSolve_FillsOnlyRightCells()
        {
            int[,] tablero = Tablero(Facil);
            new Solver().PartialSolve(ref tablero);
            int llenas = tablero.Cast<int>().Count(v => v != 0);
            // One pass must add cells beyond the clues yet leave the grid unfinished.
            Assert.True(llenas > Facil.Count(c => c != '0') && llenas < 81, "one pass fills some cells, not all");
            AssertCeldasCorrectas(tablero, FacilSolucion);
        }

        [Fact]
        public void PartialProcess_NakedPairInBox_RemovesPairFromTheBoxOnly()
        {
            object[,] datos = new object[9, 9];
            for (int i = 0; i < 9; i++)
            {
                for (int j = 0; j < 9; j++)
                {
                    // Every cell starts with all nine candidates, so any removal comes from the
                    // pair alone.
                    datos[i, j] = new ArrayList(Enumerable.Range(1, 9).ToList());
                }
            }
            // (0, 0) and (1, 1) share box 0 but neither a row nor a column, so only the box rule
            // can act on this pair.
            datos[0, 0] = new ArrayList { 1, 2 };
            datos[1, 1] = new ArrayList { 1, 2 };

            new Solver().PartialProcess(ref datos);

            Assert.Equal(new ArrayList { 1, 2 }, (ArrayList)datos[0, 0]);
            Assert.Equal(new ArrayList { 1, 2 }, (ArrayList)datos[1, 1]);
            // Other cells of box 0 lose 1 and 2.
            Assert.Equal(new ArrayList { 3, 4, 5, 6, 7, 8, 9 }, (ArrayList)datos[2, 2]);
            Assert.Equal(new ArrayList { 3, 4, 5, 6, 7, 8, 9 }, (ArrayList)datos[0, 1]);
            // (0, 3) shares a row with (0, 0) and (3, 0) shares a column with it, yet both keep
            // 1..9, which proves the pair was not applied outside the box.
            Assert.Equal(Enumerable.Range(1, 9).ToList(), ((ArrayList)datos[0, 3]).Cast<int>());
            Assert.Equal(Enumerable.Range(1, 9).ToList(), ((ArrayList)datos[3, 0]).Cast<int>());
        }
    }
}
