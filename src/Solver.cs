using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace com.savour.games
{
    public class Solver
    {
        //Constantes usadas para indicar la dificultad: una solución se podrá resolver con un determinado tipo de técnica,
        //lo que dará una dificultad mayor o menor. Estas constantes ayudan a mostrar cuánta dificultad da cada tipo de técnica
        //a la hora de resolver el sudoku.
        private const int _MINIMOPISTAS = 26;
        private const int _MAXPISTAS = 50;
        private const int _INCREMENTODIFUNCANDIDATO = 1;
        private const int _INCREMENTODIFSIMPLE = 10;
        private const int _INCREMENTODIFNAKEDPAIR = 40;
        private const int _INCREMENTODIFNAKEDTRIPLE = 60;
        private const int _INCREMENTODIFHIDDENPAIR = 120;
        private const int _INCREMENTODIFHIDDENTRIPLE = 160;
        private const int _INCREMENTODIFPOINTINGPAIRS = 300;
        private const int _INCREMENTODIFBOXLINE = 300;
        private const int _INCREMENTODIFFUERZABRUTA = 850;
        //Constante para indicar si trabajará en filas, en columnas, o en cubos para ciertas funciones (NakedPair), 
        //para no tener que realizar el código para cada una de las opciones
        private const int _BUSCARENFILA = 0;
        private const int _BUSCARENCOLUMNA = 1;
        private const int _BUSCARENCUBO = 2;

        private object[,] midStore = new object[9, 9];
        private int[,] sudoku = null;
        // Un único generador para todas las llamadas: uno nuevo por llamada se siembra con la hora
        // y, dentro del mismo tick, repite la misma secuencia.
        private Random generadorAleatorio = new Random();



        public Solver()
        {

        }

        #region Funciones Aux Solver


        private bool IsEmpty(object o)
        {
            if (o is ArrayList)
                return false;
            else if (o is int)
                return ((int)o <= 0);
            else
                return true;
        }

        private bool IsArray(object o)
        {
            if (o is ArrayList)
                return true;
            else
                return false;
        }

        private int GetValue(object o)
        {
            if (o is ArrayList)
            {
                ArrayList temp = (ArrayList)o;
                if (temp.Count == 1)
                {
                    return (int)temp[0];
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                if (o is int)
                    return (int)o;
                else
                    return 0;
            }
        }

        /// <summary>
        /// Esta función procesa las filas de la solución dada.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="row"></param>
        private void ProcessRow(ref object[,] data, int row)
        {
            //recorremos tdas las columnas
            for (int i = data.GetLowerBound(0); i <= data.GetUpperBound(0); i++)
            {
                ArrayList ar = new ArrayList();
                //sólo si es un arrayList... igual que si es int no hace nada con él
                if (data[row, i] is ArrayList)
                {
                    ar = (ArrayList)data[row, i];

                    //matriz de casillas en la misma fila que tengan los mismos candidatos
                    Hashtable repetidos = new Hashtable();
                    for (int j = data.GetLowerBound(0); j <= data.GetUpperBound(0); j++)
                    {
                        if ((i != j) && (data[row, j] is ArrayList))//Sólo si no es la celda actual y si es un arrayList también
                        {
                            ArrayList ss = (ArrayList)data[row, j]; //El candidato de la casilla posible pregunta
                            //Sólo si tiene el mismo número de candidatos vamos a comprobar si son iguales o no
                            if (ss.Count == ar.Count)
                            {
                                bool sonIguales = true;
                                for (int ssi = 0; ssi < ss.Count; ssi++)
                                {
                                    if ((int)ss[ssi] != (int)ar[ssi])
                                    {//con que un candidato sea distinto ya no soy iguales
                                        sonIguales = false;
                                        break;
                                    }
                                }
                                if (sonIguales)
                                {//entonces guardamos en la hash el par fila/columna de posición
                                    repetidos.Add(row + "" + j, (row + "" + j));
                                }
                            }
                        }
                    }
                    //Si el número de veces que ocurre el palote viene a ser el número de coincidencias que comentaba antes
                    if (repetidos.Count + 1 == ar.Count)
                    {
                        for (int z = data.GetLowerBound(0); z <= data.GetUpperBound(0); z++)
                        {
                            //Borramos aquellos candidatos que no están en la posición en la que son iguales
                            if ((z != i) && (!repetidos.ContainsKey(row + "" + z)))
                            {
                                if (data[row, z] is ArrayList)
                                {
                                    ArrayList browse = (ArrayList)data[row, z];
                                    for (int zi = 0; zi < browse.Count; zi++)
                                    {
                                        for (int zk = 0; zk < ar.Count; zk++)
                                        {
                                            if (browse.Count > zi)
                                            {
                                                if ((int)ar[zk] == (int)browse[zi])
                                                {
                                                    browse.Remove(browse[zi]);


                                                }
                                            }
                                        }
                                        if (browse.Count == 1)
                                        {
                                            data[row, z] = (int)browse[0];
                                        }
                                        else
                                        {
                                            data[row, z] = browse;
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Esta función procesa los cubos de la solución.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="startRow"></param>
        /// <param name="endRow"></param>
        /// <param name="startCol"></param>
        /// <param name="endCol"></param>
        private void ProcessCube(ref object[,] data, int startRow, int endRow, int startCol, int endCol)
        {
            //For para recorrer todas las filas del cubo
            for (int currentRow = startRow; currentRow <= endRow; currentRow++)
            {
                //For para recorrer todas las columnas del cubo
                for (int currentCol = startCol; currentCol <= endCol; currentCol++)
                {
                    ArrayList ar = new ArrayList();
                    //Guardamos los valores que pueden ser repetidos (los indices, para no repetir después)
                    Hashtable repetidos = new Hashtable();
                    //Si el dato que tiene es un ArrayList, es decir, tiene dos o más candidatos
                    if (data[currentRow, currentCol] is ArrayList)
                    {
                        //Guardamos en el ArrayList ar el candidato
                        ar = (ArrayList)data[currentRow, currentCol];

                        //Se recorren todas las filas y columnas del cubo, para cada opción actual de fila y columna
                        //para comprobar si se repiten los candidatos
                        for (int i = startRow; i <= endRow; i++)
                        {
                            for (int j = startCol; j <= endCol; j++)
                            {

                                if ((i == currentRow) && (j == currentCol))
                                //Si las posiciones actuales son la misma, no es necesario comprobar nada (es la misma posición)
                                {
                                }
                                else//Si las posiciones son diferentes, comprobamos
                                {
                                    //Si el dato que tiene es un ArrayList, es decir, tiene dos o más candidatos
                                    if (data[i, j] is ArrayList)
                                    {
                                        //Guardamos en el ArrayList ss el candidato
                                        ArrayList ss = (ArrayList)data[i, j];
                                        //Si son el mismo número de candidatos, vamos a comprobar si son los mismos o no
                                        if (ss.Count == ar.Count)
                                        {
                                            bool sonIguales = true;
                                            //Recorremos ambos ArrayList
                                            for (int ssi = 0; ssi < ss.Count; ssi++)
                                            {
                                                //Si uno de los dos candidatos es distinto salimos del bucle, ya no nos sirve, dejamos de comprobar
                                                if ((int)ss[ssi] != (int)ar[ssi])
                                                {
                                                    sonIguales = false;
                                                    break;
                                                }
                                            }
                                            //Si sonIguales queda a true quiere decir que los candidatos son iguales
                                            if (sonIguales)
                                            {
                                                //En la hash que hemos creado guardamos la posición que tienen dicho candidato
                                                //así cuando vayamos a borrar los candidatos que se repiten podemos comprobar primero si estamos en esa posición
                                                //ya que no queremos borrar esos candidatos, mientras que los demás candidatos de otras posiciones sí
                                                repetidos.Add(i + "" + j, i + "" + j);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }


                    //Si el número de candidatos repetidos en el cubo coincide con los que hay en la posición actual
                    //se recorren todas las filas y columnas del cubo, para cada opción actual de fila y columna
                    //quitamos todos los candidatos que están repetidos e idénticos en las demás campos, excepto en los indices que tenemos guardados
                    if (repetidos.Count + 1 == ar.Count)
                    {
                        //Se recorren todas las filas y columnas del cubo, para cada opción actual de fila y columna
                        for (int i = startRow; i <= endRow; i++)
                        {
                            for (int j = startCol; j <= endCol; j++)
                            {
                                if ((currentRow == i) && (currentCol == j))
                                //Si las posiciones actuales son la misma, no es necesario comprobar nada (es la misma posición)
                                {
                                }
                                else//Si las posiciones son diferentes, comprobamos
                                {
                                    if (!repetidos.ContainsKey(i + "" + j))
                                    {
                                        //Si el dato es un arrayList, es decir, no es una solución
                                        if (data[i, j] is ArrayList)
                                        {
                                            ArrayList browse = (ArrayList)data[i, j];
                                            for (int zi = 0; zi < browse.Count; zi++)
                                            {
                                                for (int zk = 0; zk < ar.Count; zk++)
                                                {
                                                    if (browse.Count > zi)//si el tamaño de candidatos es mayor que la posición actual
                                                    {
                                                        //Si el valor del candidato en la posición [i,j] es igual a 
                                                        //alguno de los candidatos en la posición inicial, lo borramos
                                                        if ((int)ar[zk] == (int)browse[zi])
                                                        {
                                                            browse.Remove(browse[zi]);
                                                        }
                                                    }
                                                }
                                                //si el candidato sólo tiene una solución, asignamos dicha solución y borramos
                                                //los demás candidatos
                                                if (browse.Count == 1)
                                                {
                                                    data[i, j] = (int)browse[0];
                                                }
                                                else//Si no se copia tal cual los candidatos que había
                                                {
                                                    data[i, j] = browse;
                                                }
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Esta función procesa columnas para cuando se detecta un pares disjuntos/hidden naked.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="col"></param>
        private void ProcessColumn(ref object[,] data, int col)
        {

            //We loop through all columns
            for (int i = data.GetLowerBound(0); i <= data.GetUpperBound(0); i++)
            {
                //list of possibilities we find in each cell
                ArrayList ar = new ArrayList();
                //if the cell data is a list instead of an integer (an "array"), copy the possibility list into our ArrayList
                if (data[i, col] is ArrayList)
                {
                    ar = (ArrayList)data[i, col];

                    //matriz de casillas en la misma fila que tengan los mismos candidatos
                    Hashtable repetidos = new Hashtable();
                    for (int j = data.GetLowerBound(0); j <= data.GetUpperBound(0); j++)
                    {
                        if ((i != j) && (data[j, col] is ArrayList))//Sólo si no es la celda actual y si es un arrayList también
                        {
                            ArrayList ss = (ArrayList)data[j, col]; //El candidato de la casilla posible pregunta
                            //Sólo si tiene el mismo número de candidatos vamos a comprobar si son iguales o no
                            if (ss.Count == ar.Count)
                            {
                                bool sonIguales = true;
                                for (int ssi = 0; ssi < ss.Count; ssi++)
                                {
                                    if ((int)ss[ssi] != (int)ar[ssi])
                                    {//con que un candidato sea distinto ya no soy iguales
                                        sonIguales = false;
                                        break;
                                    }
                                }
                                if (sonIguales)
                                {//entonces guardamos en la hash el par fila/columna de posición
                                    repetidos.Add(j + "" + col, (j + "" + col));
                                }
                            }
                        }
                    }
                    //Si el número de veces que ocurre el palote viene a ser el número de coincidencias que comentaba antes
                    if (repetidos.Count + 1 == ar.Count)
                    {
                        for (int z = data.GetLowerBound(0); z <= data.GetUpperBound(0); z++)
                        {
                            //Borramos aquellos candidatos que no están en la posición en la que son iguales
                            if ((z != i) && (!repetidos.ContainsKey(z + "" + col)))
                            {
                                if (data[z, col] is ArrayList)
                                {
                                    ArrayList browse = (ArrayList)data[z, col];
                                    for (int zi = 0; zi < browse.Count; zi++)
                                    {
                                        for (int zk = 0; zk < ar.Count; zk++)
                                        {
                                            if (browse.Count > zi)
                                            {
                                                if ((int)ar[zk] == (int)browse[zi])
                                                {
                                                    browse.Remove(browse[zi]);

                                                }
                                            }
                                        }
                                        if (browse.Count == 1)
                                        {
                                            data[z, col] = (int)browse[0];
                                        }
                                        else
                                        {
                                            data[z, col] = browse;
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Members

        /// <summary>
        /// Solves the grid in place and returns it. Trial and error is tried only after the
        /// technique pass in Solve fails. Each cell that still holds 2 or 3 candidates in midStore
        /// gets one guess at a time. There is no nesting: a guess either leads Solve to a full,
        /// valid grid or is undone. succeeded ends up true only if some guess worked.
        /// </summary>
        public int[,] SudokuSolution(int[,] platform, ref bool succeeded)
        {
            // The field keeps a clone of the incoming grid; every later step writes to platform
            // itself.
            sudoku = (int[,])platform.Clone();

            bool Solved = Solve(ref platform);

            //Si no se consigue resolver por una técnica comenzamos la fuerza bruta
            if (!Solved)
            {
                // Snapshots of both the grid and midStore are taken after the first Solve. Every
                // guess starts from that reduced state rather than from the caller's grid.
                int[,] backUp = new int[9, 9];
                object[,] backUpStore = new object[9, 9];
                for (int i = 0; i < 9; i++)
                {
                    for (int j = 0; j < 9; j++)
                    {
                        backUp[i, j] = platform[i, j];
                        // Only the references are stored here. If Solve changes a candidate
                        // ArrayList in place, the snapshot sees the change too.
                        backUpStore[i, j] = midStore[i, j];
                    }
                }
                for (int i = 0; i < 9; i++)
                {
                    for (int j = 0; j < 9; j++)
                    {
                        if (!(midStore[i, j] is ArrayList))
                        {
                            continue;
                        }
                        //Obtenemos la lista de candidatos
                        ArrayList tem = (ArrayList)midStore[i, j];
                        // Only cells with 2 or 3 candidates are guessed, which keeps the number of
                        // attempts per cell small.
                        if (tem.Count == 2 || tem.Count == 3)
                        {
                            for (int k = 0; k < tem.Count; k++)
                            {
                                //Guardamos la opción k en la celda [i,j] para probar si esto también sirve
                                //y no ir ramificando todo el tiempo
                                platform[i, j] = (int)tem[k];
                                //Intentamos de nuevo resolverlo
                                bool tSolve = Solve(ref platform);
                                //Si el comprobar la opción funciona, lo retornamos
                                if (tSolve)
                                {
                                    //Hemos tenido suerte, ya funciona con esta alternativa
                                    succeeded = tSolve;
                                    return platform;
                                }
                                //Si no ha funcionado, volvemos a dejar los datos como estaban el principio
                                for (int ii = 0; ii < 9; ii++)
                                {
                                    for (int jj = 0; jj < 9; jj++)
                                    {
                                        // Both arrays go back to the snapshot, so a failed guess
                                        // leaves nothing behind for the next value or cell.
                                        platform[ii, jj] = backUp[ii, jj];
                                        midStore[ii, jj] = backUpStore[ii, jj];
                                    }
                                }

                            }
                        }
                        //Volvemos a dejar los datos como estaban el principio
                        for (int ii = 0; ii < 9; ii++)
                        {
                            for (int jj = 0; jj < 9; jj++)
                            {
                                // The restore runs again after each candidate cell, including
                                // cells that were skipped for having the wrong candidate count.
                                platform[ii, jj] = backUp[ii, jj];
                                midStore[ii, jj] = backUpStore[ii, jj];
                            }
                        }
                    }
                }
            }
            // Reached only when no guess worked (or none was needed), so this reports the result
            // of the first Solve.
            succeeded = Solved;
            return platform;
        }

        /// <summary>
        /// Solve only with algoritms: rows, columns and cubes (cube: partition of the whole sudoku board in sub-matrix of size 3x3).
        /// </summary>
        /// <param name="platform">The platform player usually (tA).</param>
        public void PartialSolve(ref int[,] platform)
        {
            int[,] cube;
            //Pasamos por cada uno de los cubos
            cube = SliceCube(0, 2, 0, 2, ref platform);
            SolveForCube(0, 0, ref platform, ref cube);
            cube = SliceCube(0, 2, 3, 5, ref platform);
            SolveForCube(0, 3, ref platform, ref cube);
            cube = SliceCube(0, 2, 6, 8, ref platform);
            SolveForCube(0, 6, ref platform, ref cube);
            cube = SliceCube(3, 5, 0, 2, ref platform);
            SolveForCube(3, 0, ref platform, ref cube);
            cube = SliceCube(3, 5, 3, 5, ref platform);
            SolveForCube(3, 3, ref platform, ref cube);
            cube = SliceCube(3, 5, 6, 8, ref platform);
            SolveForCube(3, 6, ref platform, ref cube);
            cube = SliceCube(6, 8, 0, 2, ref platform);
            SolveForCube(6, 0, ref platform, ref cube);
            cube = SliceCube(6, 8, 3, 5, ref platform);
            SolveForCube(6, 3, ref platform, ref cube);
            cube = SliceCube(6, 8, 6, 8, ref platform);
            SolveForCube(6, 6, ref platform, ref cube);
        }

        /// <summary>
        /// Se encarga de procesar la solución parcial utilizando algoritmos que afectan a cubos, filas y columnas.
        /// Son algoritmos que afectan a más de una casilla a la vez o que afectan a casillas teniendo en cuenta soluciones parciales.
        /// </summary>
        /// <param name="locaMidStore">Puntero de la solución parcial a calcular.</param>
        public void PartialProcess(ref object[,] locaMidStore)
        {
            //Pasamos por cada uno de los cubos
            ProcessCube(ref locaMidStore, 0, 2, 0, 2);
            ProcessCube(ref locaMidStore, 0, 2, 3, 5);
            ProcessCube(ref locaMidStore, 0, 2, 6, 8);
            ProcessCube(ref locaMidStore, 3, 5, 0, 2);
            ProcessCube(ref locaMidStore, 3, 5, 3, 5);
            ProcessCube(ref locaMidStore, 3, 5, 6, 8);
            ProcessCube(ref locaMidStore, 6, 8, 0, 2);
            ProcessCube(ref locaMidStore, 6, 8, 3, 5);
            ProcessCube(ref locaMidStore, 6, 8, 6, 8);
        }

        /// <summary>
        /// Repeats the basic techniques until the grid is full or a whole pass fills no new cell.
        /// Returns true only for 81 filled cells that also pass isValidSudoku.
        /// </summary>
        public bool Solve(ref int[,] platform)
        {
            for (int i = 0; i < 9; i++)
            {
                for (int j = 0; j < 9; j++)
                {
                    // midStore starts as plain ints, so 0 marks an empty cell until SolveForCube
                    // swaps in a candidate list.
                    midStore[i, j] = platform[i, j];
                }
            }

            object nn = null;//
            object[,] testCube = new object[3, 3];
            bool isInCube;
            object cell = null;
            // vueltas starts at -1 and antes at 0, so the "no progress" test cannot stop the loop
            // before the first pass.
            int vueltas = -1;
            int antes = 0;
            int tamLista;
            int actual;
            ArrayList aux;
            int cubeValue;

            //Mientras que nos queden números por resolver
            //Hasta que no consigamos resolverlo en dos repeticiones seguidas, seguimos
            while (GetNonEmpty(platform) < 81 && vueltas != antes)
            {
                //We call the PartialSolve function
                PartialSolve(ref platform);

                //We loop through all rows. For each row we loop through all columns
                for (int i = 0; i < 9; i++)
                {
                    for (int j = 0; j < 9; j++)
                    {
                        //we copy the possible values at the current cell into cell
                        cell = midStore[i, j];
                        //we create a list to store the possible values
                        ArrayList possibleValuesAtCell1 = null;

                        //if our product is an arrayList (it contains various possibilities),
                        //we copy it from cell into possibleValuesAtCell1
                        if (cell is ArrayList)
                        {
                            possibleValuesAtCell1 = (ArrayList)cell;
                        }

                        //as long as we still find cells with various possibilities
                        if (possibleValuesAtCell1 != null && possibleValuesAtCell1.Count > 1)
                        {
                            //we get the 3x3 cube that contains the cell we are currently analyzing
                            testCube = GetTestCube(midStore, i, j);

                            //we process our list of possibilities for our current cell:

                            //for each possibility in the list
                            for (int poss = 0; poss < possibleValuesAtCell1.Count; poss++)
                            {
                                //assume it isn't already in cube
                                isInCube = false;
                                //filas del cubo
                                for (int cuboi = testCube.GetLowerBound(0); cuboi <= testCube.GetUpperBound(0); cuboi++)
                                {
                                    //columnas del cubo
                                    for (int cuboj = testCube.GetLowerBound(1); cuboj <= testCube.GetUpperBound(1); cuboj++)
                                    {
                                        //Guardamos el valor que hay en la posición actual [cuboi, cuboj] en el midStore
                                        nn = testCube[cuboi, cuboj];
                                        cubeValue = GetValue(nn);
                                        // Empty cells (0, null or anything that is neither int nor
                                        // list) say nothing about the candidate and are skipped.
                                        if (IsEmpty(nn))//if cell is empty -> pass
                                         {}
                                            else if (!IsArray(nn))//if it is not an Array
                                        {
                                            //If the possibility we are comparing is the same as the actual set value then
                                            //it cannot be the same cell.
                                            if (cubeValue == (int)possibleValuesAtCell1[poss])
                                            {
                                                isInCube = true;
                                                // The break leaves only the inner column loop. The
                                                // outer row loop keeps scanning, but isInCube is not
                                                // reset while it does.
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            //If the possibility we are comparing is part of the options then
                                            //it cannot be that one
                                            aux = (ArrayList)nn;
                                            tamLista = aux.Count;
                                            for (actual = 0; actual < tamLista; actual++)
                                            {
                                                if ((int)aux[actual] == (int)possibleValuesAtCell1[poss])
                                                {
                                                    isInCube = true;
                                                    break;
                                                }
                                            }

                                        }
                                    }
                                }



                                if (isInCube)//if it is in the 3x3 cube
                                {


                                }
                                else
                                {
                                    // The cell becomes a boxed int from here on. Later passes
                                    // treat it as solved, and CopyPartialSolution copies it to
                                    // platform.
                                    midStore[i, j] = possibleValuesAtCell1[poss];
                                }
                            }
                        }
                    }
                }

                //We copy the current state of the solution to the original board
                CopyPartialSolution(ref platform, ref midStore);

                //Procesamos las filas
                for (int i = 0; i < 9; i++)
                {
                    // Rows, columns and boxes get the same identical-candidate elimination. Cells
                    // that drop to a single candidate become ints and are copied below.
                    ProcessRow(ref midStore, i);
                }
                //Procesamos las columnas
                for (int i = 0; i < 9; i++)
                {
                    ProcessColumn(ref midStore, i);
                }
                //Procesamos los cubos (excepto Hidden Pair y Hidden Triple)
                PartialProcess(ref midStore);
                //Escribimos la solución en el tablero original
                CopyPartialSolution(ref platform, ref midStore);

                // The previous count is kept so the while condition can tell whether this pass
                // filled anything.
                antes = vueltas;
                vueltas = GetNonEmpty(platform);//number of cells already filled
            }

            //compruebo si se ha resuelto el tablero
            antes = GetNonEmpty(platform);
            bool isSolved = (antes == 81);
            //si se ha resuelto lo compruebo para asegurar que la solución es correcta
            if (isSolved)
            {
                // The validity check runs only when all 81 cells are non-zero. That is what keeps
                // the index platform[i, j] - 1 within 0..8.
                isSolved = isValidSudoku(ref platform);
            }


            return isSolved;
        }

        /// <summary>
        /// Esta función copia la solución parcial ubicada en MidStore y la copia segura en el tablero original.
        /// </summary>
        /// <param name="platform">El tablero original</param>
        /// <param name="midStore">La solución parcial del sudoku a resolver.</param>
        private void CopyPartialSolution(ref int[,] platform, ref object[,] midStore)
        {
            for (int i = 0; i < 9; i++)
            {
                for (int j = 0; j < 9; j++)
                {
                    //If the product isn't an array continue
                    object nn = midStore[i, j];
                    if (!(nn is ArrayList))
                    {
                        if (nn != null)
                        {
                            int tempc = (int)nn;
                            if (tempc != 0)//we copy to platform
                            {
                                platform[i, j] = tempc;
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Checks rows, columns and boxes: each must hold every value 1..9 exactly once.
        /// </summary>
        private bool isValidSudoku(ref int[,] platform)
        {
            for (int i = 0; i < 9; i++)
            {
                //Array donde guardamos los valores de cada posición (fila i, columna i y cubo i)
                int[] item = new int[9];
                int[] itemColumna = new int[9];
                int[] itemCubo = new int[9];
                for (int j = 0; j < 9; j++)
                {
                    // Precondition: every cell is 1..9. A 0 would index -1, and a value above 9
                    // would index past the end.
                    item[platform[i, j] - 1]++;
                    itemColumna[platform[j, i] - 1]++;
                    itemCubo[platform[(i / 3) * 3 + j / 3, (i % 3) * 3 + j % 3] - 1]++;
                }
                //Se comprueban todos los hueco de la tabla, si alguno tiene más de 1 o ninguno quiere decir 
                //que hay un valor repetido, por lo tanto el sudoku no es válido
                for (int q = 0; q < 9; q++)
                {
                    // With nine cells and nine slots, a count of 0 in one slot means some other
                    // slot has a count above 1, so either test alone finds a duplicate.
                    if (item[q] > 1 || item[q] == 0 || itemColumna[q] != 1 || itemCubo[q] != 1)
                    {
                        return false;
                    }
                }
            }


            return true;
        }

        #endregion

        #region Sudoku - Solver
        /// <summary>
        /// Dado un array devuelve la subfila seleccionada (en un cubo 3x3).
        /// </summary>
        /// <param name="startRow"></param>
        /// <param name="endRow"></param>
        /// <param name="startCol"></param>
        /// <param name="endCol"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private int[,] SliceCube(int startRow, int endRow, int startCol, int endCol, ref int[,] data)
        {

            int[,] tempData = new int[3, 3];
            for (int ii = startRow; ii <= endRow; ii++)
            {
                for (int jj = startCol; jj <= endCol; jj++)
                {
                    tempData[ii - startRow, jj - startCol] = data[ii, jj];
                }
            }

            return tempData;
        }

        /// <summary>
        /// Retorna el número de casillas que hay en el board del sudoku.
        /// </summary>
        /// <param name="data"></param>
        /// <returns>SudokuRank->Number (0 <= this >= 81)</returns>
        private int GetNonEmpty(int[,] data)
        {
            int noVacias = 0;
            //Se zarandea cada unas de las filas
            for (int i = data.GetLowerBound(0); i <= data.GetUpperBound(0); i++)
            {
                //Se zarandea cada una de las casillas de cada fila
                for (int j = data.GetLowerBound(1); j <= data.GetUpperBound(1); j++)
                {
                    //Si en una casilla hay un valor, se suma 1
                    if (data[i, j] > 0)
                    {
                        noVacias++;
                    }
                }
            }
            return noVacias;
        }

        /// <summary>
        /// Dado un cubo 3x3, dice si dicho cubo contiene ya un determinado valor.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="itemValue"></param>
        /// <returns>(true/false) searchs itemValue in data</returns>
        private bool AlreadyInCube(int[,] data, int itemValue)
        {
            //Se recorre todo el array
            for (int i = data.GetLowerBound(0); i <= data.GetUpperBound(0); i++)
            {
                for (int j = data.GetLowerBound(1); j <= data.GetUpperBound(1); j++)
                {
                    //Si el valor coincide con la item que estamos buscando, terminamos
                    if (data[i, j] == itemValue)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Esta función acepta la matriz y la posición de la casilla que nos posicionamos y retorna la submatriz de dicha casilla en concreto.
        /// </summary>
        /// <param name="data">Matriz del sudoku</param>
        /// <param name="row">Posición de la casilla en la fila</param>
        /// <param name="col">Posición de la casilla en la columna</param>
        /// <returns></returns>
        private object[,] GetTestCube(object[,] data, int row, int col)
        {
            object[,] tempCube = new object[3, 3];
            //Dependiendo de en qué submatriz de la matriz se encuentra la casilla buscada, se copia todos los datos en la nueva matriz
            int theRowStartPos = 0, theColStartPos = 0;

            // Maps each index to the start of its third: 0-2 -> 0, 3-5 -> 3, 6-8 -> 6. For
            // example, (4, 7) gives the box that starts at (3, 6).
            switch (row)
            {
                case 0:
                case 1:
                case 2:
                    switch (col)
                    {
                        case 0:
                        case 1:
                        case 2:
                            theRowStartPos = 0;
                            theColStartPos = 0;
                            break;
                        case 3:
                        case 4:
                        case 5:
                            theRowStartPos = 0;
                            theColStartPos = 3;
                            break;
                        case 6:
                        case 7:
                        case 8:
                            theRowStartPos = 0;
                            theColStartPos = 6;
                            break;
                    }
                    break;
                case 3:
                case 4:
                case 5:
                    switch (col)
                    {
                        case 0:
                        case 1:
                        case 2:
                            theRowStartPos = 3;
                            theColStartPos = 0;
                            break;
                        case 3:
                        case 4:
                        case 5:
                            theRowStartPos = 3;
                            theColStartPos = 3;
                            break;
                        case 6:
                        case 7:
                        case 8:
                            theRowStartPos = 3;
                            theColStartPos = 6;
                            break;
                    }
                    break;
                case 6:
                case 7:
                case 8:
                    switch (col)
                    {
                        case 0:
                        case 1:
                        case 2:
                            theRowStartPos = 6;
                            theColStartPos = 0;
                            break;
                        case 3:
                        case 4:
                        case 5:
                            theRowStartPos = 6;
                            theColStartPos = 3;
                            break;
                        case 6:
                        case 7:
                        case 8:
                            theRowStartPos = 6;
                            theColStartPos = 6;
                            break;
                    }
                    break;
            }

            for (int i = 0; i <= 2; i++)
            {
                for (int j = 0; j <= 2; j++) 
                {
                    if ((i + theRowStartPos) == row && (j + theColStartPos) == col)//if this is our cell skip this calculation and give 0 to the new element
                    {
                        // 0 is treated as empty by IsEmpty, so the caller's own cell is ignored
                        // during its box scan.
                        tempCube[i, j] = 0;
                    }
                    else
                    {
                        // Entries are copied by reference, so an ArrayList in the result is the
                        // same list that is in data.
                        tempCube[i, j] = data[i + theRowStartPos, j + theColStartPos];
                    }
                }
            }

            return tempCube;
        }

        #region Actualizar candidatos después de propagar el valor
        //Cuando propagamos el valor (borramos el valor de las casillas vecinas del mismo cubo, fila y columna),
        //hay casillas que se les queda sólo un candidato y hay que actualizarlas y propagar, para ello utilizamos
        //este algoritmo, que realiza la misma operación para las casillas que cambian de valor (poner el único 
        //valor suyo en vez de varios posibles)
        /// <summary>
        /// Dada una solución sin completar que incluye sólo los candidatos y no las soluciones parciales encontradas con técnicas como NakedPair/Triple.
        /// Esta función dada una casilla y un valor propaga el candidato a las casillas vecinas (mismo cubo, fila y columna), por lo que otras casillas 
        /// que tengan como posible opción de solución dicho valor, se les quita y lo propaga si sólo queda 1 opción. Esta función es recursiva hasta que
        /// no quedan opciones repetidas. Nos permite ir descartando opciones para casillas que sólo tienen un candidato y por lo tanto no avanzar mucho.
        /// </summary>
        /// <param name="candidatos">Matriz de candidatos en la que están los posibles valores de las casillas vacías.</param>
        /// <param name="x">Fila en la que nos encontramos ahora</param>
        /// <param name="y">Columna en la que nos encontramos ahora</param>
        /// <param name="valor">Valor que vamos a propagar</param>
        /// <returns>True/False dependiendo de si a propagado o no correctamente. Si devuelve False es porque hay algún candidato en una casilla vacía con 0 ocurrencias, por lo que no tiene solución el Sudoku acutalmente.</returns>
        private bool ActualizarCandidatos(ref List<int>[,] candidatos, int x, int y, int valor)
        {
            bool error = true;

            int aux = 0;
            //Propagamos el valor en la fila y en la columna
            while (error && aux < 9)
            {
                if (aux != x)//propaga en columna
                {
                    //Si el valor a propagar está entre los candidatos de la casilla seguimos, si no, tenemos que comprobar si no causamos un cambio
                    if (candidatos[aux, y].Contains(valor))
                    {
                        //Quitamos el valor que se usa por no poder ser sino molestaría
                        candidatos[aux, y].Remove(valor);
                        //Si sólo queda un posible valor en la casilla actualizamos él también
                        if (candidatos[aux, y].Count == 1)
                        {
                            //Atentos a esta recursividad silenciosa
                            error = ActualizarCandidatos(ref candidatos, aux, y, candidatos[aux, y][0]);
                        }
                        else if (candidatos[aux, y].Count == 0)
                        {
                            error = false;
                        }
                    }
                }
                if (error)
                {
                    if (aux != y)//propaga en fila
                    {
                        //Si el valor a propagar está entre los candidatos de la casilla seguimos, si no, tenemos que comprobar si no causamos un cambio
                        if (candidatos[x, aux].Contains(valor))
                        {
                            //Quitamos el valor que se usa por no poder ser sino molestaría
                            candidatos[x, aux].Remove(valor);
                            //Si sólo queda un posible valor en la casilla actualizamos él también
                            if (candidatos[x, aux].Count == 1)
                            {
                                //Atentos a esta recursividad silenciosa
                                error = ActualizarCandidatos(ref candidatos, x, aux, candidatos[x, aux][0]);
                            }
                            // This is checked again after the recursion, because deeper
                            // propagation can remove the last candidate of this cell as well.
                            if (candidatos[x, aux].Count == 0)
                            {
                                error = false;
                            }
                        }
                    }
                }
                aux++;
            }

            //Propagamos el valor dentro del cubo
            int resFila = x % 3;
            int resColumna = y % 3;

            aux = x - resFila;

            while (error && aux < (x + (3 - resFila)))
            {
                int aux2 = y - resColumna;

                while (error && aux2 < (y + (3 - resColumna)))
                {
                    // The starting cell is skipped, so its own single candidate is never removed.
                    if (!((aux == x) && (aux2 == y)))//procesar todos menos el actual
                    {
                        //Si el valor a propagar está entre los candidatos de la casilla seguimos, si no, tenemos que comprobar si no causamos un cambio
                        if (candidatos[aux, aux2].Contains(valor))
                        {
                            //Quitamos el valor que se usa por no poder ser sino molestaría
                            candidatos[aux, aux2].Remove(valor);
                            //Si sólo queda un posible valor en la casilla actualizamos él también
                            if (candidatos[aux, aux2].Count == 1)
                            {
                                //Atentos a esta recursividad silenciosa
                                error = ActualizarCandidatos(ref candidatos, aux, aux2, candidatos[aux, aux2][0]);
                            }
                            if (candidatos[aux, aux2].Count == 0)
                            {
                                error = false;
                            }
                        }
                    }
                    aux2++;
                }
                aux++;
            }
            // true means every peer still has at least one candidate after all cascades.
            return error;
        }
        #endregion

        #region Generar sudoku

        /// <summary>
        /// Writes the grid row by row as 81 characters, one ToString per cell. Cell values of 10 or
        /// more would make the string longer.
        /// </summary>
        private string tableroToString(int[,] tabla)
        {
            string cadenaAGuardar = "";
            for (int i = 0; i < 9; i++)
            {
                for (int j = 0; j < 9; j++)
                {
                    cadenaAGuardar += tabla[i, j].ToString();
                }
            }
            return cadenaAGuardar;
        }


        #region Funciones Aux al genereitor de sudokus

        /// <summary>
        /// Genera un número aleatorio utilizando como semilla la hora del sistema.
        /// </summary>
        /// <param name="tablero"></param>
        /// <param name="candidatos"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="valor"></param>
        /// <returns></returns>
        private bool GenerarNumero(int[,] tablero, List<int>[,] candidatos, out int x, out int y, out int valor)
        {
            x = generadorAleatorio.Next(0, 9);//se coge una casilla al azar del tablero
            y = generadorAleatorio.Next(0, 9);
            valor = 0;

            bool acabado = false;
            try
            {
                // The loop draws new coordinates until it hits an empty cell. It ends only when an
                // empty cell is found.
                while (!acabado)
                {
                    if (tablero[x, y].Equals(0))//si valor es vacío se continua
                    {
                        if (candidatos[x, y].Count > 0)//si hay candidatos en la casilla
                        {
                            int random = generadorAleatorio.Next(0, candidatos[x, y].Count);
                            valor = candidatos[x, y][random];//se selecciona un candidato al azar de los que hay en la lista
                            acabado = true;
                        }
                        else
                        {
                            acabado = false;
                            // An empty cell with no candidates means the board built so far cannot
                            // be finished, so the caller is told to stop adding clues.
                            break;
                        }
                    }
                    else
                    {
                        x = generadorAleatorio.Next(0, 9);//si la casilla no estaba vacía se obtienen nuevos valores
                        y = generadorAleatorio.Next(0, 9);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString(),"Error en GenerarNumero()");
                acabado = false;
            }

            return acabado;
        }

        /// <summary>
        /// Dado un tablero que va a servir de base para generar un sudoku y sus candidatos posibles para cada casilla exceptuando el valor ya insertado previamente,
        /// esta función se encarga de llamar a generarNumero que insertará un valor al azar al tablero y aparte actualizará los candidatos del tablero.
        /// </summary>
        /// <param name="tablero">Tablero previo que tiene ya una o varias soluciones puestas.</param>
        /// <param name="candidatos">Lista de candidatos para cada celda, dependiendo de las soluciones previas puestas.</param>
        /// <returns></returns>
        private bool AniadirNumero(ref int[,] tablero, ref List<int>[,] candidatos)
        {
            int x, y, valor;
            bool confirmado = false;

            //Se copia el tablero en una copia y se introduce un nuevo valor en la copia
            int[,] tableroCopia = CopiarTablero(tablero);
            List<int>[,] candidatosCopia = Copy(candidatos);

            //Se genera un nuevo número para la copia
            if (GenerarNumero(tableroCopia, candidatosCopia, out x, out y, out valor))
            {
                //si el valor es correcto se realiza en el tablero original y se actualiza la lista de candidatos
                tablero[x, y] = valor;
                // The cell's list becomes the placed value alone, so the candidate grid also
                // records solved cells.
                candidatos[x, y].Clear();
                candidatos[x, y].Add(valor);//Cambiamos el candidato por la nueva solución obtenida

                //Actualizamos los candidatos en las posiciones del cubo, fila y columna de la posición actual
                confirmado = ActualizarCandidatos(ref candidatos, x, y, valor);

            }
            return confirmado;
        }

        /// <summary>
        /// Función auxiliar para el generador de sudokus que copia en un tablero 9x9 todos los datos de array.
        /// </summary>
        /// <param name="array"></param>
        /// <returns></returns>
        private int[,] CopiarTablero(int[,] array)
        {
            int[,] tableroNuevo = new int[9, 9];
            //Se recorren todos los datos y se copian
            for (int x = 0; x < 9; x++)
            {
                for (int y = 0; y < 9; y++)
                {
                    tableroNuevo[x, y] = array[x, y];
                }

            }
            return tableroNuevo;
        }

        /// <summary>
        /// Dada dos listas retorna si la lista del parámetro primero está y/o es igual al segundo parámetro.
        /// </summary>
        /// <param name="listaAContener">Lista que no debe contener elementos que no tenga la segunda lista.</param>
        /// <param name="lista">Lista que puede contener todos o más elementos que la primera lista.</param>
        /// <returns>True o False dependiendo de si a "encontrado" todos los elementos de la primera lista en la segunda.</returns>
        private bool EstaContenido(List<int> listaAContener, List<int> lista)
        {

            bool contenido=true;
            //Obtenemos la lista que se va a contener y si todos los valores de ella están en la lista, retornamos true, sino retornamos false
            for (int i = 0; i < listaAContener.Count; i++)
            {
                if(!lista.Contains(listaAContener[i]))
                {
                    contenido=false;
                }
            }

            return contenido;
        }

        #endregion

        #region Funciones Solución

        /// <summary>
        /// Algoritmo del cubo buscando pares disjuntos en dos casillas del mismo cubo.
        /// </summary>
        /// <param name="candidatos">Matriz de Candidatos</param>
        /// <param name="x">Posición x en este cubo</param>
        /// <param name="y">Posición y en este cubo</param>
        /// <param name="coordenadai1">Posible candidato para averiguar pares disjuntos</param>
        /// <param name="coordenadaj1">Posible candidato para averiguar pares disjuntos</param>
        /// <param name="coordenadai2">Posible candidato para averiguar pares disjuntos</param>
        /// <param name="coordenadaj2">Posible candidato para averiguar pares disjuntos</param>
        /// <param name="candidatoNuevo">Número del candidato que se ha propagado (pares disjuntos)</param>
        /// <returns>True/False en función de si se han propagado los candidatos o no, utilizando los pares disjuntos (si cambia algo)</returns>
        private bool ParesDisjuntosCubo(List<int>[,] candidatos, int x, int y, out int coordenadai1, out int coordenadaj1, out int coordenadai2, out int coordenadaj2, out int candidatoNuevo)
        {
            bool prop = false;//si se han propagado los candidatos
            //Inicializamos las variables out
            coordenadai1 = 0;
            coordenadai2 = 0;
            coordenadaj1 = 0;
            coordenadaj2 = 0;
            candidatoNuevo = 0;
            //Para poder acceder a la posición del cubo dentro de la matriz de candidatos
            int resFila = x / 3;
            resFila = resFila * 3;
            int resColumna = y / 3;
            resColumna = resColumna*3;

            int aux;

            //se guarda en aux la posición siguiente a la actual
            aux = ((x%3) + ((y%3)*3)) + 1;

            //Mientras no se encuentren pares disjuntos y aux no supere la posición final se sigue buscando
            while (!prop && aux < 9)
            {
                //se guarda la posición en x del cubo actual dentro de la matriz de candidatos
                int aux2 = resFila + aux % 3;
                //se guarda la posición en y del cubo actual dentro de la matriz de candidatos
                int aux3 = resColumna + aux / 3;

                //si la casilla candidatos[aux2,aux3] tiene dos candidatos, podemos buscar pares disjuntos
                if (candidatos[aux2,aux3].Count == 2)
                {
                    int can1 = 0;
                    int can2 = 0;
                    //Comprobaciones para obtener el candidato nuevo y antiguo
                    if (candidatos[aux2, aux3].Contains(candidatos[x, y][0]))
                    {
                        can1 = candidatos[x, y][1];
                        if (candidatos[aux2, aux3][0] == candidatos[x, y][0])
                        {
                            can2 = candidatos[aux2, aux3][1];
                        }
                        else
                        {
                            can2 = candidatos[aux2, aux3][0];
                        }
                    }
                    else if (candidatos[aux2, aux3].Contains(candidatos[x, y][1]))
                    {
                        can1 = candidatos[x, y][0];
                        if (candidatos[aux2, aux3][0] == candidatos[x, y][1])
                        {
                            can2 = candidatos[aux2, aux3][1];
                        }
                        else
                        {
                            can2 = candidatos[aux2, aux3][0];
                        }
                    }

                    //Si se ha cogido el candidato nuevo y el antiguo habrá sido distinto de 0
                    if ((can1 != 0) && (can2 != 0))
                    {
                        //Nueva lista, guardamos los candidatos antiguos y los nuevos
                        List<int> pares = new List<int>();
                        pares.Add(can1);
                        pares.Add(can2);
                        //Recorremos el cubo buscando los candidatos contenidos en candidatos[aux2,aux3]
                        for (int bb = aux + 1; bb < 9; bb++)
                        {
                            //Obtenemos la posición del cubo dentro de la matriz de candidatos
                            int aux4 = resFila + bb % 3;
                            int aux5 = resColumna + bb / 3;

                            //Si tiene dos candidatos y están contenidos en candidatos[aux2,aux3] hemos encontrado un par disjunto
                            if ((candidatos[aux4, aux5].Count == 2) && EstaContenido(pares, candidatos[aux4, aux5]))
                            {
                                coordenadai1 = aux2;
                                coordenadaj1 = aux3;
                                coordenadai2 = aux4;
                                coordenadaj2 = aux5;
                                candidatoNuevo = can2;
                                prop=true;
                            }
                        }
                    }
                }
                // prop stops the outer scan after the first partner that led to a match.
                aux++;
            }
            return prop;
        }

        /// <summary>
        /// Algoritmo para buscar pares disjuntos en la misma fila o en la misma columna.
        /// </summary>
        /// <param name="modoBusqueda">0-> Comprueba en la misma fila, 1-> Comprueba en la misma columna</param>
        /// <param name="candidatos">Matriz de Candidatos</param>
        /// <param name="x">Posición x de la casilla en la que estamos</param>
        /// <param name="y">Posición y de la casilla en la que estamos</param>
        /// <param name="coordenada1">Posición de donde están los candidatos disjuntos</param>
        /// <param name="coordenada2">Posición de donde están los candidatos disjuntos</param>
        /// <param name="candidatoNuevo">Número del candidato que sobra ya que está propagado (disjunto)</param>
        /// <returns></returns>
        private bool ParesDisjuntos(int modoBusqueda, List<int>[,] candidatos, int x, int y, out int coordenada1, out int coordenada2, out int candidatoNuevo)
        {
            bool prop = false;//si se propaga o no obtenemos las coordenadas
            //Inicializamos variables out
            coordenada1 = 0;
            coordenada2 = 0;
            candidatoNuevo = 0;
            //Comprobamos pares disjuntos en la misma fila
            if (modoBusqueda.Equals(_BUSCARENFILA))
            {
                //comprobamos en la misma fila a partir de la casilla actual ya que antes no puede haber pares disjuntos que no hayan sido encontrados
                for (int aux = y + 1; !prop && aux < 9; aux++) 
                {
                    //si el candidato tiene sólo 2 posibilidades
                    if (candidatos[x, aux].Count == 2) 
                    {
                        int can = 0;
                        int can2 = 0;
                        //Primero comprobamos el nuevo candidato
                        if (candidatos[x, aux].Contains(candidatos[x, y][0]))
                        {
                            can = candidatos[x, y][1];
                            if (candidatos[x, aux][0] == candidatos[x, y][0])
                            {
                                can2 = candidatos[x, aux][1];
                            }
                            else
                            {
                                can2 = candidatos[x, aux][0];
                            }
                        }
                        else if (candidatos[x, aux].Contains(candidatos[x, y][1]))
                        {
                            can = candidatos[x, y][0];
                            if (candidatos[x, aux][0] == candidatos[x, y][1])
                            {
                                can2 = candidatos[x, aux][1];
                            }
                            else
                            {
                                can2 = candidatos[x, aux][0];
                            }
                        }
                        //Si se ha encontrado un nuevo candidato y uno que se repite
                        if ((can != 0) && (can2 != 0))
                        {
                            //Guardamos ambos candidatos en una nueva lista
                            List<int> pares = new List<int>();
                            pares.Add(can);
                            pares.Add(can2);
                            //ahora buscamos si hay otros candidatos, para ello aumentamos el contador para comprobar
                            //si el candidato está repetido y dos veces después. (Si está dos veces después nos vale ya que 
                            //comprobamos todas las columnas de la manera aquí directa)
                            for (int aux2 = aux + 1; aux2 < 9; aux2++)
                            {
                                //Si hay otro candidato y está dentro de como lista pares, lo guardamos 
                                //y marcamos que está propagado
                                if ((candidatos[x, aux2].Count == 2) && (EstaContenido(pares, candidatos[x, aux2])))
                                {
                                    coordenada1 = aux;
                                    coordenada2 = aux2;
                                    // This is the value the starting cell does not hold. The
                                    // caller adds it to the values removed from the rest of the
                                    // line.
                                    candidatoNuevo = can2;  //sobrante (caso 1,[1,5;1,5],2=,[2,5],3>>(aux2))
                                    prop = true;
                                }
                            }
                        }
                    }
                }
            }//Comprobamos pares disjuntos en la misma columna
            else if (modoBusqueda.Equals(_BUSCARENCOLUMNA))
            {
                //comprobamos en la misma columna a partir de la casilla actual ya que antes no puede haber pares disjuntos que no hayan sido encontrados
                for (int aux = x + 1; !prop && aux < 9; aux++)
                {
                    //si el candidato tiene sólo 2 posibilidades
                    if (candidatos[aux, y].Count == 2)
                    {
                        int can = 0;
                        int can2 = 0;
                        //Primero comprobamos el nuevo candidato
                        if (candidatos[aux, y].Contains(candidatos[x, y][0]))
                        {
                            can = candidatos[x, y][1];
                            if (candidatos[aux, y][0] == candidatos[x, y][0])
                            {
                                can2 = candidatos[aux, y][1];
                            }
                            else
                            {
                                can2 = candidatos[aux, y][0];
                            }
                        }
                        else if (candidatos[aux, y].Contains(candidatos[x, y][1]))
                        {
                            can = candidatos[x, y][0];
                            if (candidatos[aux, y][0] == candidatos[x, y][1])
                            {
                                can2 = candidatos[aux, y][1];
                            }
                            else
                            {
                                can2 = candidatos[aux, y][0];
                            }
                        }
                        //Si se ha encontrado un nuevo candidato y uno que se repite
                        if ((can != 0) && (can2 != 0))
                        {
                            //Guardamos ambos candidatos en una nueva lista
                            List<int> pares = new List<int>();
                            pares.Add(can);
                            pares.Add(can2);
                            //ahora buscamos si hay otros candidatos, para ello aumentamos el contador para comprobar
                            //si el candidato está repetido y dos veces después. (Si está dos veces después nos vale ya que 
                            //comprobamos todas las filas de la manera aquí directa)
                            for (int aux2 = aux + 1; aux2 < 9; aux2++)
                            {
                                //Si hay otro candidato y está dentro de como lista pares, lo guardamos 
                                //y marcamos que está propagado
                                if ((candidatos[aux2, y].Count == 2) && (EstaContenido(pares, candidatos[aux2, y])))
                                {
                                    coordenada1 = aux;
                                    coordenada2 = aux2;
                                    candidatoNuevo = can2;  //sobrante (caso 1,[1,5;1,5],2=,[2,5],3>>(aux2))
                                    prop = true;
                                }
                            }
                        }
                    }
                }
            }
            return prop;
        }

        /// <summary>
        /// Algoritmo para buscar tripletes iguales en el mismo cubo.
        /// </summary>
        /// <param name="candidatos">Matriz de Candidatos</param>
        /// <param name="x">Posición x en cubo</param>
        /// <param name="y">Posición y en cubo</param>
        /// <param name="coordenadai1">Casilla de un candidato igual para averiguar los tripletes</param>
        /// <param name="coordenadaj1">Casilla de un candidato igual para averiguar los tripletes</param>
        /// <param name="coordenadai2">Casilla de un candidato igual para averiguar los tripletes</param>
        /// <param name="coordenadaj2">Casilla de un candidato igual para averiguar los tripletes</param>
        /// <returns>True/False dependiendo de si se han encontrado o no tripletes en el mismo cubo</returns>
        private bool EstaRepetidoTripleCubo(List<int>[,] candidatos, int x, int y, out int coordenadai1, out int coordenadaj1, out int coordenadai2, out int coordenadaj2)
        {
            bool prop = false;//se propaga el candidato o no
            //Inicializamos variables out
            coordenadai1 = 0;
            coordenadaj1 = 0;
            coordenadai2 = 0;
            coordenadaj2 = 0;

            //Para poder acceder a la posición del cubo dentro de la matriz de candidatos
            int resFila = x / 3;
            resFila = resFila * 3;
            int resColumna = y / 3;
            resColumna = resColumna * 3;

            int aux=0;
            int cont=0;
            //Mientras no hayamos encontrado 2 candidatos repetidos o no hayamos recorrido todo el cubo
            //se continua buscando
            while ((cont < 2) && (aux < 9))
            {
                //se guarda la posición en x del cubo actual dentro de la matriz de candidatos
                int aux2 = resFila + aux % 3;
                //se guarda la posición en y del cubo actual dentro de la matriz de candidatos
                int aux3 = resColumna + aux / 3;


                if ((aux2 != x) || (aux3 != y))
                {
                    //si el candidato tiene dos o más valores y están reproducidos... se incrementa el contador
                    if ((candidatos[aux2, aux3].Count > 1) && EstaContenido(candidatos[aux2, aux3], candidatos[x, y]))
                    {
                        cont++;
                        //guardamos la posición de los dos candidatos repetidos si los encontramos, de manera kk=>0-1-2 y jj=>0-1-2
                        if (cont == 1)
                        {
                            coordenadai1 = aux2;
                            coordenadaj1 = aux3;
                        }
                        else
                        {
                            coordenadai2 = aux2;
                            coordenadaj2 = aux3;
                        }
                    }
                }
                aux++;
            }
            //Si el contador = 2 es que ha encontrado 2 candidatos repetidos, por lo que marcamos propagado a true
            if (cont == 2)
            {
                prop = true;
            }

            return prop;
        }

        /// <summary>
        /// Este algoritmo se encarga de propagar un par/triple mediante dos casillas ya identificadas con examinarCubo.
        /// </summary>
        /// <param name="modoBusqueda">Indica si en el principio estábamos examinando una fila o una columna.</param>
        /// <param name="candidatos">Matriz de candidatos de las soluciones no encontradas (13..).</param>
        /// <param name="x">Posición x en la que comenzamos.</param>
        /// <param name="y">Posición y en la que comenzamos.</param>
        /// <param name="coordenada1">Indica la columna o fila (en la que nos encontramos buscando pairs o triples), la primera igual a la que nos encontramos.</param>
        /// <param name="coordenada2">Indica la columna o fila (en la que nos encontramos buscando pairs o triples), la segunda igual a las que nos encontramos.</param>
        /// <returns>True/False dependiendo de si se ha propagado el par/triple o no se ha podido propagar.</returns>
        private bool EstaRepetidoTriple(int modoBusqueda, List<int>[,] candidatos, int x, int y, out int coordenada1, out int coordenada2)
        {
            bool prop = false;

            coordenada1 = 0;
            coordenada2 = 0;

            //se buscan todas las ocurrencias en la misma fila o columna de la casilla que contiene el valor probablemente a propagar.
            int cont = 0;
            if (modoBusqueda.Equals(_BUSCARENFILA))
            {
                int aux = 0;
                while (cont < 2 && aux < 9)
                {
                    if (aux != y)
                    {
                        if (((candidatos[x, aux].Count == 2) || (candidatos[x, aux].Count == 3)) && EstaContenido(candidatos[x, aux], candidatos[x, y]))
                        {
                            cont++;

                            if (cont == 1)
                            {
                                coordenada1 = aux;
                            }
                            else
                            {
                                coordenada2 = aux;
                            }
                        }
                    }
                    aux++;
                }
            }
            else if (modoBusqueda.Equals(_BUSCARENCOLUMNA))
            {
                int aux = 0;
                while (cont < 2 && aux < 9)
                {
                    if (aux != x)
                    {
                        if (((candidatos[aux, y].Count == 2) || (candidatos[aux, y].Count == 3)) && EstaContenido(candidatos[aux, y], candidatos[x, y]))
                        {
                            cont++;

                            if (cont == 1)
                            {
                                coordenada1 = aux;
                            }
                            else
                            {
                                coordenada2 = aux;
                            }
                        }
                    }
                    aux++;
                }
            }


            if (cont == 2)
            {
                prop = true;
            }


            return prop;
        }

        /// <summary>
        /// Algoritmo que busca dos casillas en el mismo cubo con el mismo candidato.
        /// Propaga el candidato, ya que no puede estar en ninguna otra casilla del cubo.
        /// </summary>
        /// <param name="candidatos">Matriz de Candidatos</param>
        /// <param name="x">Posición x en el cubo</param>
        /// <param name="y">Posición y en el cubo</param>
        /// <param name="z">Posición donde se ha encontrado el mismo candidato</param>
        /// <param name="k">Posición donde se ha encontrado el mismo candidato</param>
        /// <returns>True/False dependiendo de si se puede propagar o no el candidato</returns>
        private bool EstaRepetidoCubo(List<int>[,] candidatos, int x, int y, out int z, out int k)
        {

            bool prop = false;
            z = 0;
            k = 0;

            //Para poder acceder a la posición del cubo dentro de la matriz de candidatos
            int resFila = x / 3;
            resFila = resFila * 3;
            int resColumna = y / 3;
            resColumna = resColumna * 3;

            //se guarda en aux la posición siguiente a la actual
            int aux = (x % 3) + ((y % 3) * 3) + 1;

            //comprobamos el cubo a partir de la casilla actual ya que antes no puede haber pares y se repitan
            for (int aux2 = aux; aux2 < 9; aux2++)
            {
                //se guarda la posición en x del cubo actual dentro de la matriz de candidatos
                int aux3 = resFila + aux2 % 3;
                //se guarda la posición en y del cubo actual dentro de la matriz de candidatos
                int aux4 = resColumna + aux2 / 3;
                //Si hay valores con dos candidatos y está reproducido, lo propagamos y guardamos la posición donde se ha encontrado
                if (candidatos[aux3, aux4].Count == 2 && EstaContenido(candidatos[aux3, aux4], candidatos[x, y]))
                {
                    prop = true;
                    z = aux3;
                    k = aux4;
                }
            }

            return prop;
        }

        /// <summary>
        /// Tras encontrar un candidato que está repetido, busca el mismo candidato en otra parte de la fila o de la columna.
        /// </summary>
        /// <param name="modoBusqueda">Modo en el que estamos buscando el candidato</param>
        /// <param name="candidatos">Matriz de Candidatos</param>
        /// <param name="x">Posición x en la que se ha encontrado el candidato repetido</param>
        /// <param name="y">Posición y en la que se ha encontrado el candidato repetido</param>
        /// <param name="z">Posición donde se ha encontrado el mismo candidato</param>
        /// <returns>True/False dependiendo de si se han encontrado o no repetidos</returns>
        private bool EstaRepetido(int modoBusqueda, List<int>[,] candidatos, int x, int y, out int z)
        {

            bool prop = false;
            z = 0;
            //Al ser distintos indices los implicadaos buscamos en indices distintos
            if (modoBusqueda.Equals(_BUSCARENFILA))
            {
                //buscamos en fila
                for (int aux = (y + 1); aux < 9; aux++)
                {
                    if (candidatos[x, aux].Count == 2 && EstaContenido(candidatos[x, aux], candidatos[x, y]))
                    {
                        // marcamos un repetido en la columna aux
                        prop = true;
                        z = aux;
                    }
                }
            }
            if (modoBusqueda.Equals(_BUSCARENCOLUMNA))
            {
                // creamos que hay una buscamos en columna
                for (int aux = (x + 1); aux < 9; aux++)
                {
                    if (candidatos[aux, y].Count == 2 && EstaContenido(candidatos[aux, y], candidatos[x, y]))
                    {
                        // marcamos un repetido en la fila aux
                        prop = true;
                        z = aux;
                    }
                }
            }

            return prop;
        }

        /// <summary>
        /// Este algoritmo se encarga de localizar los candidatos únicos en cada posición. Es decir, los candidatos que si se propagan, no volverían a aparecer en su misma columna/fila/cubo.
        /// </summary>
        /// <param name="modoBusqueda">Indica si se busca en fila, en columna o en cubo.</param>
        /// <param name="candidatos">Matriz de los candidatos del sudoku que corresponden a las opciones de cada posición en la que hay que meter una solución.</param>
        /// <param name="fila">Coordenada de la fila en la podemos encontrar candidatos repetidos.</param>
        /// <param name="columna">Coordenada de la columna en la podemos encontrar candidatos repetidos.</param>
        /// <returns>Números de ocurrencias que cada uno de los candidatos dependiendo de la posición en la que haya búsqueda (fila, columna o cubo).</returns>
        private int[] CalcularNumeroOcurrencias(int modoBusqueda, List<int>[,] candidatos, int fila, int columna)
        {
            int[] ocurrencias = new int[9];
            int contador;
            int aux;
            int aux2;

            //buscamos en fila
            if (modoBusqueda.Equals(_BUSCARENFILA))
            {
                //contamos del 1 al 9 la cantidad que hay de cada uno
                for (contador = 0; contador < 9; contador++)
                {
                    //Se procesan cada valor de la lista (1 es 0, 2 es 1, ...)
                    for (aux = 0; aux < candidatos[fila, contador].Count; aux++)
                    {
                        ocurrencias[candidatos[fila, contador][aux] - 1]++;
                    }
                }
            }
            // buscamos en columna
            else if (modoBusqueda.Equals(_BUSCARENCOLUMNA))
            {
                //contamos del 1 al 9 la cantidad que hay de cada uno
                for (contador = 0; contador < 9; contador++)
                {
                    //Se procesan cada valor de la lista (1 es 0, 2 es 1, ...)
                    for (aux = 0; aux < candidatos[contador, columna].Count; aux++)
                    {
                        ocurrencias[candidatos[contador, columna][aux] - 1]++;
                    }
                }
            }
            //Buscamos en cubo
            else if (modoBusqueda.Equals(_BUSCARENCUBO))
            {
                for (int aux4 = 0; aux4 < 9; aux4++)
                {
                    //se guarda la posición en x del cubo actual dentro de la matriz de candidatos
                    aux2 = fila + aux4 % 3;
                    //se guarda la posición en y del cubo actual dentro de la matriz de candidatos
                    contador = columna + aux4 / 3;

                    //Se procesan cada valor de la lista (1 es 0, 2 es 1, ...)
                    for (aux = 0; aux < candidatos[aux2, contador].Count; aux++)
                    {
                        ocurrencias[candidatos[aux2, contador][aux] - 1]++;
                    }
                }
            }
            return ocurrencias;
        }

        /// <summary>
        /// Esta función se utiliza para buscar la posición en donde hay un número repetido.
        /// </summary>
        /// <param name="candidatos">Matriz de Candidatos</param>
        /// <param name="numVeces">Número de veces que se repite el candidato</param>
        /// <param name="indiceCoordenada">La coordenada (x/y/x*y) en la que se encuentra</param>
        /// <param name="valorABuscar">El valor a buscar</param>
        /// <returns>Un array con las posiciones en las que están todos los valores buscados dentro de un cubo</returns>
        private int[] BuscarPosiciones(int modoBusqueda, List<int>[,] candidatos, int numVeces, int indiceCoordenada, int valorABuscar)
        {
            int[] posiciones = new int[numVeces];
            bool encontradas = false;
            int conta = 0;//Contador de veces que se ha encontrado
            int contA = 0;//Contador para guardar la posición en el vector

            //Buscamos en fila
            if (modoBusqueda.Equals(_BUSCARENFILA))
            {
                while (!encontradas && conta < 9)
                {
                    if (candidatos[indiceCoordenada, conta].Contains(valorABuscar))
                    {
                        //Se guarda la posición en el array posiciones y se actualiza el contador
                        posiciones[contA] = conta;
                        contA++;

                        //Se comprueba si quedan posiciones por examinar o no
                        if (contA == numVeces)
                        {
                            encontradas = true;
                        }
                    }
                    conta++;
                }
            }
            // Buscamos en columna
            else if (modoBusqueda.Equals(_BUSCARENCOLUMNA))
            {
                while (!encontradas && conta < 9)
                {
                    if (candidatos[conta, indiceCoordenada].Contains(valorABuscar))
                    {
                        //Se guarda la posición en el array posiciones
                        posiciones[contA] = conta;
                        //Se incrementa el contador
                        contA++;

                        //Se comprueba si quedan posiciones por examinar o no
                        if (contA == numVeces)
                        {
                            encontradas = true;
                        }
                    }
                    conta++;
                }
            }
            return posiciones;
        }

        /// <summary>
        /// Esta función se usa para buscar una posición en el cubo, no para filas o columnas sino para cubos debido a que las posiciones en variables int no servirían.
        /// </summary>
        /// <param name="candidatos">Matriz de Candidatos</param>
        /// <param name="numVeces">Número de veces que ocurre el valor a examinar</param>
        /// <param name="fila">Posición en el eje x</param>
        /// <param name="columna">Posición en el eje y</param>
        /// <param name="valorABuscar">Valor a buscar en el cubo y sus posiciones</param>
        /// <returns>Devuelve un array que contiene todas las posiciones diferentes en las que cumple las caracteríticas requeridas</returns>
        private int[,] BuscarPosicionesCubo(List<int>[,] candidatos, int numVeces, int fila, int columna, int valorABuscar)
        {
            int[,] posiciones = new int[numVeces, 2];
            bool encontradas = false;
            int conta = 0;
            int contA = 0;
            //Esta función sólo trabaja en cubos
            while (!encontradas && conta < 9)
            {
                //Se guarda la posición en el array posiciones
                //se guarda la posición en x del cubo actual dentro de la matriz de candidatos
                int res = fila + conta % 3;
                //se guarda la posición en y del cubo actual dentro de la matriz de candidatos
                int res2 = columna + conta / 3;

                if (candidatos[res, res2].Contains(valorABuscar))
                {
                    //Se guarda la posición en el array posiciones
                    posiciones[contA, 0] = res;
                    posiciones[contA, 1] = res2;

                    //Se incrementa el contador
                    contA++;

                    //Se comprueba si quedan posiciones por examinar o no
                    if (contA == numVeces)
                    {
                        encontradas = true;
                    }
                }
                conta++;
            }
            return posiciones;
        }

        /// <summary>
        /// Función para buscar arrays bidimensionales de posiciones está contenido en otro arrays bidimensional de posiciones
        /// </summary>
        /// <param name="arrayBidimensional">Un array que contiene posiciones (x,y) y que no debe contener posiciones que no estén en el segundo array</param>
        /// <param name="arrayBidimensionalAContener">Array bidimensional con posiciones (x,y) que puede tener, pero no seguro, elementos que el primer array</param>
        /// <returns>true/false dependiendo de si están contenidos o no</returns>
        private Boolean PosicionesContenidasCubo(int[,] arrayBidimensional, int[,] arrayBidimensionalAContener)
        {
            Boolean retorno = true;
            int aux = 0;
            //Mientras que queden fuentes o busquedas en la segunda continuamos buscando
            while (retorno && aux < arrayBidimensionalAContener.GetLength(0))
            {
                int aux2 = 0;
                retorno = false;//por si falla comprobamos que hay que seguir
                //Dentro de la primera comprobamos que exista en la primera
                while (!retorno && aux2 < arrayBidimensional.GetLength(0))
                {
                    if ((arrayBidimensional[aux2, 0] == arrayBidimensionalAContener[aux, 0]) && (arrayBidimensional[aux2, 1] == arrayBidimensionalAContener[aux, 1]))
                    {
                        retorno = true;
                    }
                    aux2++;
                }
                aux++;
            }

            return retorno;
        }

        /// <summary>
        /// Función para buscar arrays de posiciones está contenido en otro arrays de posiciones
        /// </summary>
        /// <param name="array">Un array que contiene posiciones y que no debe contener posiciones que no estén en el segundo array</param>
        /// <param name="arrayAContener">Array con posiciones que puede tener, pero no seguro, elementos que el primer array</param>
        /// <returns>true/false dependiendo de si están contenidos o no</returns>
        private Boolean PosicionesContenidas(int[] array, int[] arrayAContener)
        {
            Boolean retorno = true;
            int aux = 0;
            //Mientras que queden fuentes o busquedas en la segunda continuamos buscando
            while (retorno && aux < arrayAContener.Length)
            {
                int aux2 = 0;
                retorno = false;//por si falla comprobamos que hay que seguir
                //Dentro de la primera comprobamos que exista en la primera
                while (!retorno && aux2 < array.Length)
                {
                    if (array[aux2] == arrayAContener[aux])
                    {
                        retorno = true;
                    }
                    aux2++;
                }
                aux++;
            }

            return retorno;
        }

        /// <summary>
        /// A partir de 3 arrays de 3 posiciones cada uno que contienen 3 posiciones en eje x e y. Se calcula la cantidad de veces que están contenidas las posiciones en los
        /// siguientes dos arrays.
        /// </summary>
        /// <param name="posiciones1">Un array que contiene 3 posiciones</param>
        /// <param name="posiciones2">Un array que contiene 3 posiciones</param>
        /// <param name="posiciones3">Un array que contiene 3 posiciones</param>
        /// <returns>Un array de tres posiciones donde se guarda el número de veces que está contenido cada posiciones[i] en los arrays posicones[1,2]</returns>
        private int[] RecuentoNumeroCandidatosCubo(int[,] posiciones1, int[,] posiciones2, int[,] posiciones3)
        {
            //Recuento es un array donde se guardará el número de veces que está repetida cada posición en los otros dos arrays
            int[] recuento = new int[3] { 1, 1, 1 };
            int aux;
            //Primero comparamos los dos arrays posiciones0 y posiciones1
            for (int aux2 = 0; aux2 < posiciones2.GetLength(0); aux2++)
            {
                //por cada posición de posiciones[0] comprobamos la que hay es posiciones[1]
                for (aux = 0; aux < posiciones1.GetLength(0); aux++)
                {
                    //cuando coincidan las posiciones... incrementamos el vector recuento en la posición que estamos comprobando
                    if ((posiciones1[aux, 0] == posiciones2[aux2, 0]) && (posiciones1[aux, 1] == posiciones2[aux2, 1]))
                    {
                        recuento[aux]++;
                    }
                }
            }

            //Comprobamos en el tercer array
            for (int aux2 = 0; aux2 < posiciones3.GetLength(0); aux2++)
            {
                //por cada posición de posiciones[0] comprobamos la que hay es posiciones[1]
                for (aux = 0; aux < posiciones1.GetLength(0); aux++)
                {
                    //cuando coincidan las posiciones... incrementamos el vector recuento en la posición que estamos comprobando
                    if ((posiciones1[aux, 0] == posiciones3[aux2, 0]) && (posiciones1[aux, 1] == posiciones3[aux2, 1]))
                    {
                        recuento[aux]++;
                    }
                }
            }
            return recuento;
        }

        /// <summary>
        /// A partir de 3 arrays de 3 posiciones cada uno de ellos que contiene 3 posiciones. Se calcula la cantidad de veces que están contenidas las posiciones en los
        /// siguientes dos arrays.
        /// </summary>
        /// <param name="posiciones1">Array que contiene 3 posiciones.</param>
        /// <param name="posiciones2">Array que contiene 3 posiciones.</param>
        /// <param name="posiciones3">Array que contiene 3 posiciones.</param>
        /// <returns>Un array de tres posiciones donde se guarda el número de veces que está contenido cada posiciones[i] en los arrays posicones[1,2].</returns>
        private int[] RecuentoNumeroCandidatos(int[] posiciones1, int[] posiciones2, int[] posiciones3)
        {
            //Recuento es un array donde se guardará el número de veces que está repetida cada posición en los otros dos arrays
            int[] recuento = new int[3] { 1, 1, 1 };
            int aux;
            //Primero comparamos los dos arrays posiciones0 y posiciones1
            for (int aux2 = 0; aux2 < posiciones2.Length; aux2++)
            {
                //por cada posición de posiciones[0] comprobamos la que hay es posiciones[1]
                for (aux = 0; aux < posiciones1.Length; aux++)
                {
                    //cuando coincidan las posiciones... incrementamos el vector recuento en la posición que estamos comprobando
                    if (posiciones1[aux] == posiciones2[aux2])
                    {
                        recuento[aux]++;
                    }
                }
            }

            //Comprobamos en el tercer array
            for (int aux2 = 0; aux2 < posiciones3.Length; aux2++)
            {
                //por cada posición de posiciones[0] comprobamos la que hay es posiciones[1]
                for (aux = 0; aux < posiciones1.Length; aux++)
                {
                    //cuando coincidan las posiciones... incrementamos el vector recuento en la posición que estamos comprobando
                    if (posiciones1[aux] == posiciones3[aux2])
                    {
                        recuento[aux]++;
                    }
                }
            }
            return recuento;
        }

        /// <summary>
        /// Dados dos arrays de dos posiciones con sus respectivas posiciones en el eje (x,y). Comprueba si están dispares o no, en tal caso, retorna
        /// los valores que no coinciden, en caso contrario no llama a la función con ningún array de dos posiciones.
        /// </summary>
        /// <param name="posiciones1">Array dos posiciones con coordenadas x, y de la matriz de sudoku.</param>
        /// <param name="posiciones2">Array dos posiciones con coordenadas x, y de la matriz de sudoku.</param>
        /// <param name="posicionesRes">Array con dos posiciones con coordenadas x, y de la matriz de sudoku, donde retornamos los datos encontrados.</param>
        /// <returns>True/False dependiendo de si se han encontrado los datos o no. Si se han encontrado los valores deben estar en posicionesRes.</returns>
        private Boolean PosicionesDisparesCubo(int[,] posiciones1, int[,] posiciones2, out int[,] posicionesRes)
        {
            //dispar = true si los valores son dispares y por tanto los podemos añadir, false en caso contrario
            Boolean dispar = false;
            //inicializamos la posición de retorno por si luego no se llega a asignar
            posicionesRes = new int[2, 2];

            //cuando posicion[0,0[ sea igual que posición[1,0] o [0,1] con [1,1] y el resto sea distinto marcamos dipsar=true;
            Boolean xbool1 = (posiciones1[0, 0] == posiciones2[0, 0]) && (posiciones1[0, 1] == posiciones2[0, 1]) && ((posiciones1[1, 0] != posiciones2[1, 0]) || (posiciones1[1, 1] != posiciones2[1, 1]));
            Boolean xbool2 = (posiciones1[1, 0] == posiciones2[1, 0]) && (posiciones1[1, 1] == posiciones2[1, 1]) && ((posiciones1[0, 0] != posiciones2[0, 0]) || (posiciones1[0, 1] != posiciones2[0, 1]));
            Boolean xbool3 = (posiciones1[1, 0] == posiciones2[0, 0]) && (posiciones1[1, 1] == posiciones2[0, 1]) && ((posiciones1[0, 0] != posiciones2[1, 0]) || (posiciones1[0, 1] != posiciones2[1, 1]));
            Boolean xbool4 = (posiciones1[0, 0] == posiciones2[1, 0]) && (posiciones1[0, 1] == posiciones2[1, 1]) && ((posiciones1[1, 0] != posiciones2[0, 0]) || (posiciones1[1, 1] != posiciones2[0, 1]));
            //si se cumple alguno marcamos dipsar=true
            if ((xbool1) || (xbool2) || (xbool3) || (xbool4))
            {
                dispar = true;
                //Guardamos los datos en la matriz de retorno datos ordenados por columnas y filas
                if (xbool1)
                {
                    if ((posiciones1[1, 1] < posiciones2[1, 1]) || ((posiciones1[1, 1] == posiciones2[1, 1]) && (posiciones1[1, 0] < posiciones2[1, 0])))
                    {
                        posicionesRes[0, 0] = posiciones1[1, 0];
                        posicionesRes[0, 1] = posiciones1[1, 1];
                        posicionesRes[1, 0] = posiciones2[1, 0];
                        posicionesRes[1, 1] = posiciones2[1, 1];
                    }
                    else
                    {
                        posicionesRes[0, 0] = posiciones2[1, 0];
                        posicionesRes[0, 1] = posiciones2[1, 1];
                        posicionesRes[1, 0] = posiciones1[1, 0];
                        posicionesRes[1, 1] = posiciones1[1, 1];
                    }
                }
                else if (xbool2)
                {
                    if ((posiciones1[0, 1] < posiciones2[0, 1]) || ((posiciones1[0, 1] == posiciones2[0, 1]) && (posiciones1[0, 0] < posiciones2[0, 0])))
                    {
                        posicionesRes[0, 0] = posiciones1[0, 0];
                        posicionesRes[0, 1] = posiciones1[0, 1];
                        posicionesRes[1, 0] = posiciones2[0, 0];
                        posicionesRes[1, 1] = posiciones2[0, 1];
                    }
                    else
                    {
                        posicionesRes[0, 0] = posiciones2[0, 0];
                        posicionesRes[0, 1] = posiciones2[0, 1];
                        posicionesRes[1, 0] = posiciones1[0, 0];
                        posicionesRes[1, 1] = posiciones1[0, 1];
                    }
                }
                else if (xbool3)
                {
                    if ((posiciones1[0, 1] < posiciones2[1, 1]) || ((posiciones1[0, 1] == posiciones2[1, 1]) && (posiciones1[0, 0] < posiciones2[1, 0])))
                    {
                        posicionesRes[0, 0] = posiciones1[0, 0];
                        posicionesRes[0, 1] = posiciones1[0, 1];
                        posicionesRes[1, 0] = posiciones2[1, 0];
                        posicionesRes[1, 1] = posiciones2[1, 1];
                    }
                    else
                    {
                        posicionesRes[0, 0] = posiciones2[1, 0];
                        posicionesRes[0, 1] = posiciones2[1, 1];
                        posicionesRes[1, 0] = posiciones1[0, 0];
                        posicionesRes[1, 1] = posiciones1[0, 1];
                    }
                }
                else if (xbool4)
                {
                    if ((posiciones1[1, 1] < posiciones2[0, 1]) || ((posiciones1[1, 1] == posiciones2[0, 1]) && (posiciones1[1, 0] < posiciones2[0, 0])))
                    {
                        posicionesRes[0, 0] = posiciones1[1, 0];
                        posicionesRes[0, 1] = posiciones1[1, 1];
                        posicionesRes[1, 0] = posiciones2[0, 0];
                        posicionesRes[1, 1] = posiciones2[0, 1];
                    }
                    else
                    {
                        posicionesRes[0, 0] = posiciones2[0, 0];
                        posicionesRes[0, 1] = posiciones2[0, 1];
                        posicionesRes[1, 0] = posiciones1[1, 0];
                        posicionesRes[1, 1] = posiciones1[1, 1];
                    }
                }
            }
            return dispar;
        }

        /// <summary>
        /// Dados dos arrays de dos posiciones con sus respectivas posiciones en el eje (x,y). Comprueba si están dispares o no, en tal caso, retorna
        /// los valores que no coinciden, en caso contrario no llama a la función con ningún array de dos posiciones.
        /// </summary>
        /// <param name="posiciones1">Array dos posiciones con coordenadas x, y de la matriz de sudoku.</param>
        /// <param name="posiciones2">Array dos posiciones con coordenadas x, y de la matriz de sudoku.</param>
        /// <param name="posicionesRes">Array con dos posiciones con coordenadas x, y de la matriz de sudoku, donde retornamos los datos encontrados.</param>
        /// <returns>True/False dependiendo de si se han encontrado los datos o no. Si se han encontrado los valores deben estar en posicionesRes.</returns>
        private Boolean PosicionesDispares(int[] posiciones1, int[] posiciones2, out int[] posicionesRes)
        {
            //dispar = true si los valores son dispares y por tanto los podemos añadir, false en caso contrario
            Boolean dispar = false;
            //inicializamos la posición de retorno por si luego no se llega a asignar
            posicionesRes = new int[2];

            //cuando posicion[0] sea igual que posición[1] y el resto sea distinto marcamos dipsar=true;
            Boolean xbool1 = (posiciones1[0] == posiciones2[0]) && (posiciones1[1] != posiciones2[1]);
            Boolean xbool2 = (posiciones1[0] != posiciones2[0]) && (posiciones1[1] == posiciones2[1]);
            Boolean xbool3 = (posiciones1[1] == posiciones2[0]) && (posiciones1[0] != posiciones2[1]);
            Boolean xbool4 = (posiciones1[1] != posiciones2[0]) && (posiciones1[0] == posiciones2[1]);
            //si se cumple alguno marcamos dipsar=true
            if ((xbool1) || (xbool2) || (xbool3) || (xbool4))
            {
                dispar = true;
                //Guardamos los datos en la matriz de retorno
                if (xbool1)
                {
                    if (posiciones1[1] < posiciones2[1])
                    {
                        posicionesRes[0] = posiciones1[1];
                        posicionesRes[1] = posiciones2[1];
                    }
                    else
                    {
                        posicionesRes[0] = posiciones2[1];
                        posicionesRes[1] = posiciones1[1];
                    }
                }
                else if (xbool2)
                {
                    if (posiciones1[0] < posiciones2[0])
                    {
                        posicionesRes[0] = posiciones1[0];
                        posicionesRes[1] = posiciones2[0];
                    }
                    else
                    {
                        posicionesRes[0] = posiciones2[0];
                        posicionesRes[1] = posiciones1[0];
                    }
                }
                else if (xbool3)
                {
                    if (posiciones1[0] < posiciones2[1])
                    {
                        posicionesRes[0] = posiciones1[0];
                        posicionesRes[1] = posiciones2[1];
                    }
                    else
                    {
                        posicionesRes[0] = posiciones2[1];
                        posicionesRes[1] = posiciones1[0];
                    }
                }
                else if (xbool4)
                {
                    if (posiciones1[1] < posiciones2[0])
                    {
                        posicionesRes[0] = posiciones1[1];
                        posicionesRes[1] = posiciones2[0];
                    }
                    else
                    {
                        posicionesRes[0] = posiciones2[0];
                        posicionesRes[1] = posiciones1[1];
                    }
                }
            }
            return dispar;
        }

        #endregion

        /// <summary>
        /// Esta función es el algoritmo Hidden Triple, busca números inscritos en dos filas del mismo cubo, dado el caso los propaga. Es decir,
        /// si encuentra en un cubo dos filas que como máximo sólo hay 3 números diferentes entre ambos quiere decir que tienen que ser estos por tanto el resto no pueden ser.
        /// </summary>
        /// <param name="candidatos">Matriz de casillas de Sudoku con los candidatos que es posible insertar en cada casilla.</param>
        /// <param name="incDificultad">Dificultad extra dependiendo de si se encuentran o no Hidden Triple.</param>
        /// <returns>True/False dependiendo de si se han encontrado o no Hidden Triple.</returns>
        private bool ResolverHiddenTriple(ref List<int>[,] candidatos, out int incDificultad)
        {
            bool propagado = false;
            incDificultad = 0;
            int[] posiciones = new int[9];
            int[] coordenadas1;
            int[] coordenadas2;
            int[] coordenadasNuevas;
            int[] coordenadasDispares;
            int i, j, k;
            int n1, n3, n4, n5, n6;
            int[] indices = new int[2];
            int[] vectorRecuento;
            int xx1, xx2;
            int[,] coordenadasBi1;
            int[,] coordenadasBi2;
            int[,] coordenadasBi3;
            int[,] coordenadasBiNuevas;

            int xxx1;

            //creamos un array de dos datos donde guardamos los indices para examinar en filas y columnas
            indices[0] = _BUSCARENFILA;
            indices[1] = _BUSCARENCOLUMNA;

            //Se examina tanto en fila como en columna
            for (i = 0; !propagado && (i < indices.Length); i++)
            {
                //Se examina cada una de las filas, según indices[i] = 0 fila, = 1 columna
                for (j = 0; !propagado && (j < 9); j++)
                {
                    //Buscar en fila (j es x, y=0)
                    if (indices[i].Equals(_BUSCARENFILA))
                    {
                        //guardamos en posiciones las ocurrencias de cada número (1 se guarda en la posición 0, ..., 9 en la 8)
                        posiciones = CalcularNumeroOcurrencias(_BUSCARENFILA, candidatos, j, 0);
                    }//Buscar en columna (x=0, j es y)
                    else if (indices[i].Equals(_BUSCARENCOLUMNA))
                    {
                        //guardamos en posiciones las ocurrencias de cada número (1 se guarda en la posición 0, ..., 9 en la 8)
                        posiciones = CalcularNumeroOcurrencias(_BUSCARENCOLUMNA, candidatos, 0, j);
                    }

                    //buscamos entre el 1 y el 9 parejas, triples y naked pairs
                    for (k = 0; !propagado && (k < 9); k++)
                    {
                        //detectamos pares
                        if (posiciones[k] == 2)
                        {
                            //busccamos la posición del número repetido en candidatos (guardamos los valores x,y de cada solución en coordenadas1[x,y])
                            coordenadas1 = BuscarPosiciones(indices[i], candidatos, posiciones[k], j, k + 1);
                            //comprobamos si hay otro número que aparezca también dos veces en la misma fila
                            for (n1 = k + 1; !propagado && (n1 < 9); n1++)
                            {
                                //si también tiene igual número de ocurrencias... es buen candidato
                                if (posiciones[n1] == 2)
                                {
                                    coordenadas2 = BuscarPosiciones(indices[i], candidatos, posiciones[n1], j, n1 + 1);
                                    //si comparten una sola posición obtenemos las dos posiciones que no coinciden
                                    if (PosicionesDispares(coordenadas1, coordenadas2, out coordenadasDispares))
                                    {
                                        //buscamos un tercer número que ocupe justo esas dos posiciones
                                        for (n4 = n1 + 1; !propagado && (n4 < 9); n4++)
                                        {
                                            if (posiciones[n4] == 2)
                                            {
                                                coordenadasNuevas = BuscarPosiciones(indices[i], candidatos, posiciones[n4], j, n4 + 1);
                                                if ((coordenadasNuevas[0] == coordenadasDispares[0]) && (coordenadasNuevas[1] == coordenadasDispares[1]))
                                                {
                                                    //si algún candidato a solución contiene opciones extra el Hidden Triple es de utilidad
                                                    if ((indices[i].Equals(_BUSCARENFILA) && ((candidatos[j, coordenadas1[0]].Count > 2) || (candidatos[j, coordenadas1[1]].Count > 2) || (candidatos[j, coordenadas2[0]].Count > 2) || (candidatos[j, coordenadas2[1]].Count > 2))) || ((indices[i].Equals(_BUSCARENCOLUMNA) && ((candidatos[coordenadas1[0], j].Count > 2) || (candidatos[coordenadas1[1], j].Count > 2) || (candidatos[coordenadas2[0], j].Count > 2) || (candidatos[coordenadas2[1], j].Count > 2)))))
                                                    {
                                                        //si encuentra el triple entonces borra las casillas que ya no pueden ser de esas coordenadas (ocurrencias)
                                                        if (indices[i].Equals(_BUSCARENFILA))
                                                        {
                                                            //Limpiamos los candidatos que hay en esas posiciones
                                                            candidatos[j, coordenadas1[0]].Clear();
                                                            candidatos[j, coordenadas1[1]].Clear();
                                                            candidatos[j, coordenadas2[0]].Clear();
                                                            candidatos[j, coordenadas2[1]].Clear();
                                                            //insertamos los valores en las casillas de manera que queden como únicas opciones de la misma fila
                                                            candidatos[j, coordenadas1[0]].Add(k + 1);
                                                            candidatos[j, coordenadas1[1]].Add(k + 1);
                                                            candidatos[j, coordenadas2[0]].Add(n1 + 1);
                                                            candidatos[j, coordenadas2[1]].Add(n1 + 1);
                                                            candidatos[j, coordenadasNuevas[0]].Add(n4 + 1);
                                                            candidatos[j, coordenadasNuevas[1]].Add(n4 + 1);
                                                        }
                                                        //Idéntico pero para column en vez de en fila
                                                        else if (indices[i].Equals(_BUSCARENCOLUMNA))
                                                        {
                                                            candidatos[coordenadas1[0], j].Clear();
                                                            candidatos[coordenadas1[1], j].Clear();
                                                            candidatos[coordenadas2[0], j].Clear();
                                                            candidatos[coordenadas2[1], j].Clear();
                                                            candidatos[coordenadas1[0], j].Add(k + 1);
                                                            candidatos[coordenadas1[1], j].Add(k + 1);
                                                            candidatos[coordenadas2[0], j].Add(n1 + 1);
                                                            candidatos[coordenadas2[1], j].Add(n1 + 1);
                                                            candidatos[coordenadasNuevas[0], j].Add(n4 + 1);
                                                            candidatos[coordenadasNuevas[1], j].Add(n4 + 1);
                                                        }
                                                        //para salir de búsquedas secundarias
                                                        propagado = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            } // Detecta Triples
                        } else if (posiciones[k] == 3)
                        {
                            //busccamos la posición del número repetido en candidatos (guardamos los valores x,y de cada solución en coordenadas1[x,y])
                            coordenadas1 = BuscarPosiciones(indices[i], candidatos, posiciones[k], j, k + 1);

                            // n3 starts at 0 so that digits below k can also be part of the
                            // triple. n4 always starts after n3, so each unordered pair is tried
                            // once.
                            for (n3 = 0; !propagado && (n3 < 9); n3++)
                            {
                                //Si las posiciones encontradas... y se cumple que se encuentra 2 o 3 veces ese dato entonces
                                if ((n3 != k) && ((posiciones[n3] == 2) || (posiciones[n3] == 3)))
                                {
                                    //busccamos la posición del número repetido en candidatos (guardamos los valores x,y de cada solución en coordenadas1[x,y])
                                    //n3 ya es parte del vector (si está en el vector que tenemos es porque ya está comprobado)
                                    coordenadas2 = BuscarPosiciones(indices[i], candidatos, posiciones[n3], j, n3 + 1);
                                    //revisamos (k, n3) si más elementos están contenidos (dos +)
                                    if (PosicionesContenidas(coordenadas1, coordenadas2))
                                    {
                                        //revisamos (k, n3, n4)
                                        for (n4 = n3 + 1; !propagado && (n4 < 9); n4++)
                                        {
                                            if ((n4 != k) && ((posiciones[n4] == 2) || (posiciones[n4] == 3)))
                                            {
                                                //para comprobar las otras posiciones
                                                coordenadasNuevas = BuscarPosiciones(indices[i], candidatos, posiciones[n4], j, n4 + 1);

                                                if (PosicionesContenidas(coordenadas1, coordenadasNuevas))
                                                {

                                                    vectorRecuento = RecuentoNumeroCandidatos(coordenadas1, coordenadas2, coordenadasNuevas);
                                                    //comprobamos si es algún triple
                                                    if ((indices[i].Equals(_BUSCARENFILA) && ((candidatos[j, coordenadas1[0]].Count > vectorRecuento[0]) || (candidatos[j, coordenadas1[1]].Count > vectorRecuento[1]) || (candidatos[j, coordenadas1[2]].Count > vectorRecuento[2]))) || ((indices[i].Equals(_BUSCARENCOLUMNA) && ((candidatos[coordenadas1[0], j].Count > vectorRecuento[0]) || (candidatos[coordenadas1[1], j].Count > vectorRecuento[1]) || (candidatos[coordenadas1[2], j].Count > vectorRecuento[2])))))
                                                    {
                                                        if (indices[i].Equals(_BUSCARENFILA))
                                                        {
                                                            // The cells of n3 and n4 are all inside
                                                            // coordenadas1, so clearing those three cells clears
                                                            // every cell that is written again below.
                                                            candidatos[j, coordenadas1[0]].Clear();
                                                            candidatos[j, coordenadas1[1]].Clear();
                                                            candidatos[j, coordenadas1[2]].Clear();

                                                            for (n5 = 0; n5 < coordenadas1.Length; n5++)
                                                            {
                                                                candidatos[j, coordenadas1[n5]].Add(k + 1);
                                                            }

                                                            for (n6 = 0; n6 < coordenadas2.Length; n6++)
                                                            {
                                                                candidatos[j, coordenadas2[n6]].Add(n3 + 1);
                                                            }
                                                            for (n6 = 0; n6 < coordenadasNuevas.Length; n6++)
                                                            {
                                                                candidatos[j, coordenadasNuevas[n6]].Add(n4 + 1);
                                                            }
                                                        }
                                                        else if (indices[i].Equals(_BUSCARENCOLUMNA))
                                                        {
                                                            candidatos[coordenadas1[0], j].Clear();
                                                            candidatos[coordenadas1[1], j].Clear();
                                                            candidatos[coordenadas1[2], j].Clear();

                                                            for (n5 = 0; n5 < coordenadas1.Length; n5++)
                                                            {
                                                                candidatos[coordenadas1[n5], j].Add(k + 1);
                                                            }

                                                            for (n6 = 0; n6 < coordenadas2.Length; n6++)
                                                            {
                                                                candidatos[coordenadas2[n6], j].Add(n3 + 1);
                                                            }
                                                            for (n6 = 0; n6 < coordenadasNuevas.Length; n6++)
                                                            {
                                                                candidatos[coordenadasNuevas[n6], j].Add(n4 + 1);
                                                            }
                                                        }
                                                        //para salir de búsquedas secundarias
                                                        propagado = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }


            // Box pass: k is the band of box rows and xxx1 the band of box columns, so xx1 and xx2
            // are the box's top-left corner.
            for (k = 0; !propagado && (k < 3); k++)
            {
                //comprobamos cubos de 3x3
                for (xxx1 = 0; !propagado && (xxx1 < 3); xxx1++)
                {
                    xx1 = k * 3;
                    xx2 = xxx1 * 3;

                    //Buscamos en cubo
                    posiciones = CalcularNumeroOcurrencias(_BUSCARENCUBO, candidatos, xx1, xx2);

                    for (n1 = 0; !propagado && (n1 < 9); n1++)
                    {
                        if (posiciones[n1] == 2)
                        {
                            //busccamos la posición del número repetido en candidatos (guardamos los valores x,y de cada solución en coordenadas1[x,y])
                            coordenadasBi1 = BuscarPosicionesCubo(candidatos, posiciones[n1], xx1, xx2, n1 + 1);

                            for (n3 = n1 + 1; !propagado && (n3 < 9); n3++)
                            {
                                //Ahora realizamos lo mismo pero con n3 => n3 > n1
                                if (posiciones[n3] == 2)
                                {
                                    //busccamos la posición del número repetido en candidatos (guardamos los valores x,y de cada solución en coordenadas1[x,y])
                                    coordenadasBi2 = BuscarPosicionesCubo(candidatos, posiciones[n3], xx1, xx2, n3 + 1);
                                    //si comparten una sola posición obtenemos las dos posiciones que no coinciden
                                    if (PosicionesDisparesCubo(coordenadasBi1, coordenadasBi2, out coordenadasBiNuevas))
                                    {
                                        //Ahora realizamos lo mismo pero con n4 => n4 > n3
                                        for (n4 = n3 + 1; !propagado && (n4 < 9); n4++)
                                        {
                                            if (posiciones[n4] == 2)
                                            {
                                                //busccamos la posición del número repetido en candidatos (guardamos los valores x,y de cada solución en coordenadas1[x,y])
                                                coordenadasBi3 = BuscarPosicionesCubo(candidatos, posiciones[n4], xx1, xx2, n4 + 1);
                                                //el tercer número debe ocupar justo las dos posiciones que no coinciden
                                                if (coordenadasBiNuevas[0, 0] == coordenadasBi3[0, 0] && coordenadasBiNuevas[0, 1] == coordenadasBi3[0, 1] && coordenadasBiNuevas[1, 0] == coordenadasBi3[1, 0] && coordenadasBiNuevas[1, 1] == coordenadasBi3[1, 1])
                                                {
                                                    //si encuentra triple y cumple que hay alguna casilla que contenga alguno de esos dos números entonces elimina los demás
                                                    if ((candidatos[coordenadasBi1[0, 0], coordenadasBi1[0, 1]].Count > 2) || (candidatos[coordenadasBi1[1, 0], coordenadasBi1[1, 1]].Count > 2) || (candidatos[coordenadasBi2[0, 0], coordenadasBi2[0, 1]].Count > 2) || (candidatos[coordenadasBi2[1, 0], coordenadasBi2[1, 1]].Count > 2))
                                                    {
                                                        candidatos[coordenadasBi1[0, 0], coordenadasBi1[0, 1]].Clear();
                                                        candidatos[coordenadasBi1[1, 0], coordenadasBi1[1, 1]].Clear();
                                                        candidatos[coordenadasBi2[0, 0], coordenadasBi2[0, 1]].Clear();
                                                        candidatos[coordenadasBi2[1, 0], coordenadasBi2[1, 1]].Clear();
                                                        candidatos[coordenadasBi1[0, 0], coordenadasBi1[0, 1]].Add(n1 + 1);
                                                        candidatos[coordenadasBi1[1, 0], coordenadasBi1[1, 1]].Add(n1 + 1);
                                                        candidatos[coordenadasBi2[0, 0], coordenadasBi2[0, 1]].Add(n3 + 1);
                                                        candidatos[coordenadasBi2[1, 0], coordenadasBi2[1, 1]].Add(n3 + 1);
                                                        candidatos[coordenadasBi3[0, 0], coordenadasBi3[0, 1]].Add(n4 + 1);
                                                        candidatos[coordenadasBi3[1, 0], coordenadasBi3[1, 1]].Add(n4 + 1);
                                                        //para salir de búsquedas secundarias
                                                        propagado = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (posiciones[n1] == 3)
                        {
                            //posiciones[n1] son el número de veces, puede ser 2, 3..
                            //n1+1 es el valor que se repite en el que andamos ahora (si encontramos un par de 1 en el vector posiciones entonces n1 valdrá 0)
                            //i*3+j*3 indican la fila y la columna del cubo que estamos buscando objetivo
                            //busccamos la posición del número repetido en candidatos (guardamos los valores x,y de cada solución en coordenadas1[x,y])
                            coordenadasBi1 = BuscarPosicionesCubo(candidatos, posiciones[n1], xx1, xx2, n1 + 1);

                            for (n3 = 0; !propagado && (n3 < 9); n3++)
                            {
                                //posiciones[n3] son el número de veces, puede ser 2, 3..
                                //n3+1 es el valor que se repite en el que andamos ahora (si encontramos un par de 1 en el vector posiciones entonces n3 valdrá 0)
                                //i*3+j*3 indican la fila y la columna del cubo que estamos buscando objetivo
                                //Si las posiciones encontradas... y se cumple que se encuentra 2 o 3 veces ese dato entonces
                                if ((n3 != n1) && ((posiciones[n3] == 2) || (posiciones[n3] == 3)))
                                {
                                    //busccamos la posición del número repetido en candidatos (guardamos los valores x,y de cada solución en coordenadas1[x,y])
                                    //n3 ya es parte del vector (si está en el vector que tenemos es porque ya está comprobado)
                                    coordenadasBi2 = BuscarPosicionesCubo(candidatos, posiciones[n3], xx1, xx2, n3 + 1);
                                    //revisamos (k, n3) si más elementos están contenidos (dos +)
                                    if (PosicionesContenidasCubo(coordenadasBi1, coordenadasBi2))
                                    {
                                        //revisamos (k, n3, n4)
                                        for (n4 = n3 + 1; !propagado && (n4 < 9); n4++)
                                        {
                                            //posiciones[n4] son el número de veces, puede ser 2, 3..
                                            //n4+1 es el valor que se repite en el que andamos ahora (si encontramos un par de 1 en el vector posiciones entonces n4 valdrá 0)
                                            //i*3+j*3 indican la fila y la columna del cubo que estamos buscando objetivo
                                            //Si las posiciones encontradas... y se cumple que se encuentra 2 o 3 veces ese dato entonces
                                            if ((n4 != n1) && ((posiciones[n4] == 2) || (posiciones[n4] == 3)))
                                            {
                                                //para comprobar las otras posiciones
                                                //busccamos la posición del número repetido en candidatos (guardamos los valores x,y de cada solución en coordenadas1[x,y])
                                                coordenadasBiNuevas = BuscarPosicionesCubo(candidatos, posiciones[n4], xx1, xx2, n4 + 1);

                                                if (PosicionesContenidasCubo(coordenadasBi1, coordenadasBiNuevas))
                                                {
                                                    vectorRecuento = RecuentoNumeroCandidatosCubo(coordenadasBi1, coordenadasBi2, coordenadasBiNuevas);
                                                    //se comprueba si cumple la condición para propagar
                                                    if ((candidatos[coordenadasBi1[0, 0], coordenadasBi1[0, 1]].Count > vectorRecuento[0]) || (candidatos[coordenadasBi1[1, 0], coordenadasBi1[1, 1]].Count > vectorRecuento[1]) || (candidatos[coordenadasBi1[2, 0], coordenadasBi1[2, 1]].Count > vectorRecuento[2]))
                                                    {
                                                        candidatos[coordenadasBi1[0, 0], coordenadasBi1[0, 1]].Clear();
                                                        candidatos[coordenadasBi1[1, 0], coordenadasBi1[1, 1]].Clear();
                                                        candidatos[coordenadasBi1[2, 0], coordenadasBi1[2, 1]].Clear();

                                                        for (n5 = 0; n5 < coordenadasBi1.GetLength(0); n5++)
                                                        {
                                                            candidatos[coordenadasBi1[n5, 0], coordenadasBi1[n5, 1]].Add(n1 + 1);
                                                        }

                                                        for (n6 = 0; n6 < coordenadasBi2.GetLength(0); n6++)
                                                        {
                                                            candidatos[coordenadasBi2[n6, 0], coordenadasBi2[n6, 1]].Add(n3 + 1);
                                                        }
                                                        for (n6 = 0; n6 < coordenadasBiNuevas.GetLength(0); n6++)
                                                        {
                                                            candidatos[coordenadasBiNuevas[n6, 0], coordenadasBiNuevas[n6, 1]].Add(n4 + 1);
                                                        }

                                                        propagado = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
            }
            if (propagado)
            {
                // incDificultad starts at 0, so this sets it to the Hidden Triple weight.
                incDificultad = incDificultad + _INCREMENTODIFHIDDENTRIPLE;
            }
            return propagado;
        }

        /// <summary>
        /// Algoritmo para localizar pares ocultos en el sudoku.
        /// </summary>
        /// <param name="candidatos">Matriz de Candidatos</param>
        /// <param name="incDificultad">Sirve para indicar la dificultad que supone calcularlo con este algoritmo</param>
        /// <returns>True/False dependiendo de si se han encontrado o no Hidden Pair</returns>
        private bool ResolverHiddenPair(ref List<int>[,] candidatos, out int incDificultad)
        {
            bool propagado = false;
            incDificultad = 0;
            int[] posiciones = new int[9];
            int[] coordenadas1;
            int[] coordenadas2;
            int i, j, k;
            int[,] coordenadasBi1;
            int[,] coordenadasBi2;

            int[] indices = new int[2];
            int xx1, xx2;

            int xxx1, xxx2;

            indices[0] = _BUSCARENFILA;
            indices[1] = _BUSCARENCOLUMNA;
            for (i = 0; !propagado && (i < indices.Length); i++)
            {
                //comprobamos filas y columnas (9 filas y 9 columnas)
                for (j = 0; !propagado && (j < 9); j++)
                {
                    //Buscar en fila
                    if (indices[i].Equals(_BUSCARENFILA))
                    {
                        posiciones = CalcularNumeroOcurrencias(_BUSCARENFILA, candidatos, j, 0);
                    }
                    else if (indices[i].Equals(_BUSCARENCOLUMNA))
                    {
                        posiciones = CalcularNumeroOcurrencias(_BUSCARENCOLUMNA, candidatos, 0, j);
                    }

                    for (k = 0; !propagado && (k < 9); k++)
                    {
                        if (posiciones[k] == 2)
                        {
                            //posiciones[k] son el número de veces, puede ser 2, 3..
                            //k+1 es el valor que se repite en el que andamos ahora (si encontramos un par de 1 en el vector posiciones entonces k valdrá 0)
                            //i*3+j*3 indican la fila y la columna del cubo que estamos buscando
                            //busccamos la posición del número repetido en candidatos (guardamos los valores x,y de cada solución en coordenadas1[x,y])
                            coordenadas1 = BuscarPosiciones(indices[i], candidatos, posiciones[k], j, k + 1);
                            // The pair is only useful if one of its cells has extra candidates.
                            // This check is done once, before a partner digit is looked for.
                            if ((indices[i].Equals(_BUSCARENFILA) && ((candidatos[j, coordenadas1[0]].Count > 2) || (candidatos[j, coordenadas1[1]].Count > 2))) || ((indices[i].Equals(_BUSCARENCOLUMNA) && ((candidatos[coordenadas1[0], j].Count > 2) || (candidatos[coordenadas1[1], j].Count > 2)))))
                            {
                                for (int l = k + 1; !propagado && (l < 9); l++)
                                {
                                    if (posiciones[l] == 2)
                                    {
                                        //posiciones[k] son el número de veces, puede ser 2, 3..
                                        //k+1 es el valor que se repite en el que andamos ahora (si encontramos un par de 1 en el vector posiciones entonces k valdrá 0)
                                        //i*3+j*3 indican la fila y la columna del cubo que estamos buscando objetivo
                                        //busccamos la posición del número repetido en candidatos (guardamos los valores x,y de cada solución en coordenadas1[x,y])
                                        coordenadas2 = BuscarPosiciones(indices[i], candidatos, posiciones[l], j, l + 1);
                                        //COndición para meter en la función de busqueda los datos mínimos necesarios
                                        if ((coordenadas1[0] == coordenadas2[0]) && (coordenadas1[1] == coordenadas2[1]))
                                        {
                                            if (indices[i].Equals(_BUSCARENFILA))
                                            {
                                                candidatos[j, coordenadas1[0]].Clear();
                                                candidatos[j, coordenadas1[0]].Add(k + 1);
                                                candidatos[j, coordenadas1[0]].Add(l + 1);

                                                candidatos[j, coordenadas1[1]].Clear();
                                                candidatos[j, coordenadas1[1]].Add(k + 1);
                                                candidatos[j, coordenadas1[1]].Add(l + 1);
                                            }
                                            else if (indices[i].Equals(_BUSCARENCOLUMNA))
                                            {
                                                candidatos[coordenadas1[0], j].Clear();
                                                candidatos[coordenadas1[0], j].Add(k + 1);
                                                candidatos[coordenadas1[0], j].Add(l + 1);

                                                candidatos[coordenadas1[1], j].Clear();
                                                candidatos[coordenadas1[1], j].Add(k + 1);
                                                candidatos[coordenadas1[1], j].Add(l + 1);
                                            }
                                            //para salir de búsquedas secundarias
                                            propagado = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            //comprobamos cubos de 3x3
            for (xxx1 = 0; !propagado && (xxx1 < 3); xxx1++)
            {
                for (xxx2 = 0; !propagado && (xxx2 < 3); xxx2++)
                {
                    xx1 = xxx1 * 3;
                    xx2 = xxx2 * 3;

                    posiciones = CalcularNumeroOcurrencias(_BUSCARENCUBO, candidatos, xx1, xx2);

                    for (k = 0; !propagado && (k < 9); k++)
                    {
                        if (posiciones[k] == 2)
                        {
                            //posiciones[k] son el número de veces, puede ser 2, 3..
                            //k+1 es el valor que se repite en el que andamos ahora (si encontramos un par de 1 en el vector posiciones entonces k valdrá 0)
                            //i*3+j*3 indican la fila y la columna del cubo que estamos buscando objetivo
                            //busccamos la posición del número repetido en candidatos (guardamos los valores x,y de cada solución en coordenadas1[x,y])
                            coordenadasBi1 = BuscarPosicionesCubo(candidatos, posiciones[k], xx1, xx2, k + 1);
                            //Longitud de arrray
                            if (candidatos[coordenadasBi1[0, 0], coordenadasBi1[0, 1]].Count > 2 || candidatos[coordenadasBi1[1, 0], coordenadasBi1[1, 1]].Count > 2)
                            {
                                for (int l = k + 1; !propagado && (l < 9); l++)
                                {
                                    if (posiciones[l] == 2)
                                    {
                                        //posiciones[k] son el número de veces, puede ser 2, 3..
                                        //k+1 es el valor que se repite en el que andamos ahora (si encontramos un par de 1 en el vector posiciones entonces k valdrá 0)
                                        //i*3+j*3 indican la fila y la columna del cubo que estamos buscando objetivo
                                        //busccamos la posición del número repetido en candidatos (guardamos los valores x,y de cada solución en coordenadas1[x,y])
                                        coordenadasBi2 = BuscarPosicionesCubo(candidatos, posiciones[l], xx1, xx2, l + 1);

                                        if (coordenadasBi1[0, 0] == coordenadasBi2[0, 0] && coordenadasBi1[0, 1] == coordenadasBi2[0, 1] && coordenadasBi1[1, 0] == coordenadasBi2[1, 0] && coordenadasBi1[1, 1] == coordenadasBi2[1, 1])
                                        {
                                            candidatos[coordenadasBi1[0, 0], coordenadasBi1[0, 1]].Clear();
                                            candidatos[coordenadasBi1[0, 0], coordenadasBi1[0, 1]].Add(k + 1);
                                            candidatos[coordenadasBi1[0, 0], coordenadasBi1[0, 1]].Add(l + 1);

                                            candidatos[coordenadasBi1[1, 0], coordenadasBi1[1, 1]].Clear();
                                            candidatos[coordenadasBi1[1, 0], coordenadasBi1[1, 1]].Add(k + 1);
                                            candidatos[coordenadasBi1[1, 0], coordenadasBi1[1, 1]].Add(l + 1);

                                            propagado = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (propagado)
            {
                incDificultad = incDificultad + _INCREMENTODIFHIDDENPAIR;
            }
            return propagado;
        }

        /// <summary>
        /// Algoritmo que busca posiciones alineadas en fila o columnas.
        /// </summary>
        /// <param name="modoBusqueda">Indica si estamos buscando en una fila (modoBusqueda=0) o una columna (modoBusqueda=1).</param>
        /// <param name="posiciones">Array de posiciones que está en una fila y/o columna que se ha buscado anteriormente y debemos comprobar.</param>
        /// <returns>True/False dependiendo de si se da alineación de datos o no.</returns>
        private Boolean PosicionesAlineadas(int modoBusqueda, int[,] posiciones)
        {
            Boolean alineado = true;
            int aux;
            //Buscamos en fila
            if (modoBusqueda.Equals(_BUSCARENFILA))
            {
                //se comprueba que las posiciones de x son iguales
                for (aux = 1; aux < posiciones.GetLength(0); aux++)
                {
                    if (posiciones[0, 0] != posiciones[aux, 0])
                    {
                        alineado = false;
                    }
                }
            }//buscamos en columna
            else if (modoBusqueda.Equals(_BUSCARENCOLUMNA))
            {
                //se comprueba que las posiciones de y son iguales
                for (aux = 1; aux < posiciones.GetLength(0); aux++)
                {
                    if (posiciones[0, 1] != posiciones[aux, 1])
                    {
                        alineado = false;
                    }
                }
            }

            return alineado;
        }

        /// <summary>
        /// Algoritmo que busca posiciones alineadas en un cubo 3x3 dentro del sudoku (por lo que tenemos hasta 9 cubos, de fila de sudoku y de columna de sudoku).
        /// </summary>
        /// <param name="posiciones">Array que contiene las posiciones relativas al cubo que hay que comprobar si están en la misma fila o columna.</param>
        /// <returns>True/False en función de si se ha podido inferir y alinear los resultados obtenidos</returns>
        private Boolean PosicionesAlineadasCubo(int[] posiciones, out int coordenada)
        {
            Boolean alineado = true;
            //dividimos la posición entre 3
            int res0 = posiciones[0] / 3;
            coordenada = res0 * 3;
            //se crea un auxiliar que guarde la posición /3
            for (int aux = 1; aux < posiciones.Length; aux++)
            {
                int res = posiciones[aux] / 3;
                if (res0 != res)
                {
                    alineado = false;
                }
            }
            return alineado;
        }

        /// <summary>
        /// Algoritmo que se usa para el algoritmo Box/Line, que comprueba si en algún cubo hay algún candidato que sólo esté en dos casillas consecutivas de una fila
        /// si es así lo elimina ya que inevitablemente ese candidato debe ir en otra fila del mismo cubo.
        /// De hecho este algoritmo detecta tamién todos los candidatos que están en alguna fila y no pueden estar en alguna de las casillas por encontrarse en el mismo cubo.
        /// </summary>
        /// <param name="candidatos">Matriz de candidatos de las casillas de la matriz que no son posiciones parciales encontradas por NakedPair/Triple</param>
        /// <param name="incDificultad">Devuelve la dificultad correspondiente a utilizar el algoritmo BoxLine</param>
        /// <returns>True/False dependiendo de si se han propagado candidatos o no</returns>
        private bool ResolverBoxLine(ref List<int>[,] candidatos, out int incDificultad)
        {
            bool propagado = false;
            incDificultad = 0;
            int[] posiciones = new int[9];
            int[] coordenadas;
            //se recorren las filas
            for (int aux = 0; !propagado && (aux < 9); aux++)
            {
                //se comprueban las ocurrencias
                posiciones = CalcularNumeroOcurrencias(_BUSCARENFILA, candidatos, aux, 0);
                for (int aux2 = 0; !propagado && (aux2 < 9); aux2++)
                {
                    //se examina para pares y triples
                    if (posiciones[aux2] == 2 || posiciones[aux2] == 3) 
                    {
                        // res is the first row of the row's band. res2, filled in by
                        // PosicionesAlineadasCubo, is the first column of the box that holds all
                        // the places.
                        int res = aux / 3;
                        res = res * 3;
                        int res2 = 0;
                        //se comprueba la posición
                        coordenadas = BuscarPosiciones(_BUSCARENFILA, candidatos, posiciones[aux2], aux, aux2 + 1);
                        //si están alineadas 2-3 
                        if (PosicionesAlineadasCubo(coordenadas, out res2))
                        {
                            //propagamos ya que encontramos 3 en 2 forman casillas alineadas en cubo
                            //pasamos por las 9 casillas del cubo
                            for (int casilla = 0; casilla < 9; casilla++)
                            {
                                // Example: row 4 with the digit at columns {6,8} gives box rows 3
                                // to 5 and columns 6 to 8, and the digit is removed from rows 3
                                // and 5 there.
                                int x1 = res + casilla % 3;
                                if (x1 != aux)
                                {
                                    int y1 = res2 + casilla / 3;
                                    if (candidatos[x1, y1].Contains(aux2 + 1))
                                    {
                                        //si es un candidato se borra de las posibles soluciones
                                        candidatos[x1, y1].Remove(aux2 + 1);
                                        propagado = true;
                                    }

                                }
                            }
                        }
                    }
                }
                //si no se propaga con el algoritmo de fila probamos con el de columna (Box-Column)
                if (!propagado)
                {
                    posiciones = CalcularNumeroOcurrencias(_BUSCARENCOLUMNA, candidatos, 0, aux);
                    //se comprueban todos los candidatos
                    for (int aux2 = 0; !propagado && (aux2 < 9); aux2++)
                    {
                        //se examina para pares y triples
                        if (posiciones[aux2] == 2 || posiciones[aux2] == 3)
                        {
                            // In column mode the roles swap: res2 is the band of box columns and
                            // res is the band of box rows taken from the places found.
                            int res = 0;
                            int res2 = aux / 3;
                            res2 = res2 * 3;
                            //se comprueba la posición
                            coordenadas = BuscarPosiciones(_BUSCARENCOLUMNA, candidatos, posiciones[aux2], aux, aux2 + 1);
                            if (PosicionesAlineadasCubo(coordenadas, out res))
                            {
                                //propagamos ya que encontramos 3 en 2 forman casillas alineadas en cubo
                                //pasamos por las 9 casillas del cubo
                                for (int casilla = 0; casilla < 9; casilla++)
                                {
                                    int y1 = res2 + casilla / 3;
                                    if (y1 != aux)
                                    {
                                        int x1 = res + casilla % 3;
                                        if (candidatos[x1, y1].Contains(aux2 + 1))
                                        {
                                            //si es un candidato se borra de las posibles soluciones
                                            candidatos[x1, y1].Remove(aux2 + 1);
                                            propagado = true;
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (propagado)
            {
                // This is an assignment, so the result is the Box/Line weight alone, no matter how
                // many cells changed.
                incDificultad = _INCREMENTODIFBOXLINE;
            }

            return propagado;
        }

        /// <summary>
        /// Algoritmo que consiste en: en una fila o columna se repite un mismo candidato y está en un mismo cubo, por lo que nunca se encontrará en otra casilla del cubo.
        /// Cuando eso ocurre, se puede eliminar de posibles soluciones en los otros cubos.
        /// Es el inverso de Box/Line.
        /// </summary>
        /// <param name="candidatos">Matriz de candidatos que tenemos (no contiene candidatos derivados de algoritmos como naked pairs/triple)</param>
        /// <param name="incDificultad">Dificultad de la función que se ha utilizado.</param>
        /// <returns>True/False dependiendo de si ha propagado datos o no.</returns>
        private bool ResolverPointingPairs(ref List<int>[,] candidatos, out int incDificultad)
        {
            bool propagado = false;
            incDificultad = 0;
            int[] posiciones = new int[9];
            int[,] coordenadas;
            //Comprobamos todas las columnas o filas (3 en 1x3 ó 3x1 => 4x3x3)
            for (int aux = 0; !propagado && (aux < 3); aux++)
            {
                int resFila=aux*3;
                //Comprobamos todas las columnas o filas (3 en 1x3 ó 3x1 => 4x3x3)
                for (int aux2 = 0; !propagado && (aux2 < 3); aux2++)
                {
                    int resColumna = aux2 * 3;
                    posiciones = CalcularNumeroOcurrencias(_BUSCARENCUBO, candidatos, resFila, resColumna);
                    //Se comprueban las 9 posibilidades de cada casilla
                    for (int aux3 = 0; !propagado && (aux3 < 9); aux3++)
                    {
                        //en caso de repetirse sólo 2 o 3 veces...
                        if (posiciones[aux3] == 2 || posiciones[aux3] == 3)//si repiten dos veces o 3
                        {
                            //se comprueba la posición de las ocurrencias
                            coordenadas = BuscarPosicionesCubo(candidatos, posiciones[aux3], resFila, resColumna, aux3 + 1);
                            //y se alinean esas posiciones en
                            if (PosicionesAlineadas(_BUSCARENFILA, coordenadas))//filas
                            {
                                //Si hay un valor extra en posiciones de la fila que propagamos y está en otro cubo, se propaga
                                //el valor ya que es imposible que esté en otra columna del cubo
                                for (int aux4 = 0; aux4 < 9; aux4++)
                                {
                                    //estamos propagando en posicioens umm... uoo o hhhhs, difernetes de los de la fila
                                    if (aux4 != resColumna && aux4 != (resColumna + 1) && aux4 != (resColumna + 2))
                                    {
                                        //si es un candidato de esa fila de tal cubo... 
                                        //la columna tiene distinto valor que las comparadas y un valor +1 ó +2, por tanto otro cubo
                                        if (candidatos[coordenadas[0, 0], aux4].Contains(aux3 + 1))
                                        {
                                            candidatos[coordenadas[0, 0], aux4].Remove(aux3+1);
                                            propagado = true;
                                        }
                                    }
                                }
                            }
                            else if (PosicionesAlineadas(_BUSCARENCOLUMNA, coordenadas))//columnas (Igual pero con "x" en vez de con "y")
                            {
                                //Si hay un valor extra en posiciones de la columna que propagamos y está en otro cubo, se propaga
                                //el valor ya que es imposible que esté en otra fila del cubo
                                for (int aux4 = 0; aux4 < 9; aux4++)
                                {
                                    if (aux4 != resFila && aux4 != (resFila + 1) && aux4 != (resFila + 2))
                                    {
                                        //si es un candidato de esa columna de tal cubo... 
                                        //la fila tiene distinto valor que las comparadas y un valor +1 ó +2, por tanto otro cubo
                                        if (candidatos[aux4, coordenadas[0, 1]].Contains(aux3 + 1))
                                        {
                                            candidatos[aux4, coordenadas[0, 1]].Remove(aux3+1);
                                            propagado = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (propagado)
            {
                incDificultad = _INCREMENTODIFPOINTINGPAIRS;
            }

            return propagado;
        }

        /// <summary>
        /// Algoritmo de tripletes desnudos.
        /// </summary>
        /// <param name="candidatos">Matriz de candidatos que tenemos (no contiene candidatos derivados de algoritmos como naked pairs/triple)</param>
        /// <param name="incDificultad">Dificultad del algoritmo que ha propagado los datos (mayor o menor dificultad dependiendo del algoritmo implementado)</param>
        /// <returns>True/False dependiendo de si ha sido capaz de encontrar tripletes desnudos o no.</returns>
        private bool ResolverNakedTriple(ref List<int>[,] candidatos, out int incDificultad)
        {
            bool propagado = false;
            incDificultad = 0;
            //comprobamos todas las casillas del sudoku
            int ii, jj, cc, kk;
            for (int aux = 0; !propagado && (aux < 9); aux++)
            {
                for (int aux1 = 0; !propagado && (aux1 < 9); aux1++)
                {
                    // kk is 0 unless ParesDisjuntos sets it. Candidate lists hold only 1..9, so
                    // removing 0 never matches anything.
                    kk = 0;
                    int trip1, trip2;
                    //Si encontramos un triple y su par o un par con par disjunto o un par con par en el cubo
                    if ((candidatos[aux, aux1].Count == 3 && EstaRepetidoTriple(_BUSCARENFILA, candidatos, aux, aux1, out trip1, out trip2)) || (candidatos[aux, aux1].Count == 2 && ParesDisjuntos(_BUSCARENFILA, candidatos, aux, aux1, out trip1, out trip2, out kk)))
                    {
                        //comprobamos en la misma fila si aparece en otra casilla y la borramos de dicha casilla
                        for (int aux2 = 0; aux2 < 9; aux2++)
                        {
                            //recorremos la matriz con las posiciones de los numeros encontrados, por una casilla 223 => 2,3 están dentro de esa casilla
                            if ((aux2 != aux1) && (aux2 != trip1) && (aux2 != trip2))
                            {
                                //Cuando encontramos un triple, borramos todos las casillas que estén en la misma fila
                                //ya que imposibles, por los que los borramos (los datos sólo están en esas casillas)
                                for (cc = 0; cc < candidatos[aux, aux1].Count; cc++)
                                {
                                    if (candidatos[aux, aux2].Contains(candidatos[aux, aux1][cc]))
                                    {
                                        candidatos[aux, aux2].Remove(candidatos[aux, aux1][cc]);
                                        propagado = true;
                                    }
                                }
                                // In the pair-based case the starting cell holds only two of the
                                // three values, so the third value (kk) is removed here as well.
                                if (candidatos[aux, aux2].Contains(kk))
                                {
                                    candidatos[aux, aux2].Remove(kk);
                                    propagado = true;
                                }
                            }
                        }
                    }
                    //comprobamos en la misma columna si aparece en otra casilla y la borramos de dicha casilla
                    if (!propagado)
                    {
                        kk = 0;
                        if ((candidatos[aux, aux1].Count == 3 && EstaRepetidoTriple(_BUSCARENCOLUMNA, candidatos, aux, aux1, out ii, out jj)) || (candidatos[aux, aux1].Count == 2 && ParesDisjuntos(_BUSCARENCOLUMNA, candidatos, aux, aux1, out ii, out jj, out kk)))
                        {
                            for (int aux2 = 0; aux2 < 9; aux2++)
                            {

                                if ((aux2 != aux) && (aux2 != ii) && (aux2 != jj))
                                {
                                    //para comprobar si están los candidatos para eliminar
                                    for (cc = 0; cc < candidatos[aux, aux1].Count; cc++)//Se recorren todos los candidatos de la casilla
                                        //El cc es para indicar la posición donde están los candidatos de esa posición,
                                        //se comprueban los candidatos en la misma columna, y se eliminan
                                    {
                                        if (candidatos[aux2, aux1].Contains(candidatos[aux, aux1][cc]))
                                        {
                                            candidatos[aux2, aux1].Remove(candidatos[aux, aux1][cc]);
                                            propagado = true;
                                        }
                                    }
                                    if (candidatos[aux2, aux1].Contains(kk))
                                    {
                                        candidatos[aux2, aux1].Remove(kk);
                                        propagado = true;
                                    }
                                }
                            }
                        }
                    }
                    //comprobamos en el mismo cubo si aparece en otra casilla y la borramos de dicha casilla
                    if (!propagado)
                    {
                        kk = 0;
                        // In the box case the outs come back as (ii, trip1) and (jj, trip2), the
                        // row and column of the two partner cells.
                        if ((candidatos[aux, aux1].Count == 3 && EstaRepetidoTripleCubo(candidatos, aux, aux1, out ii, out trip1, out jj, out trip2)) || (candidatos[aux, aux1].Count == 2 && ParesDisjuntosCubo(candidatos, aux, aux1, out ii, out trip1, out jj, out trip2, out kk)))
                        {
                            int res1 = aux / 3;
                            res1 = res1 * 3;
                            int res2 = aux1 / 3;
                            res2 = res2 * 3;

                            for (int mm = 0; mm < 9; mm++)
                            {
                                //se recorre el cubo en busca del tirpete
                                int x1 = res1 + mm % 3;
                                int y1 = res2 + mm / 3;


                                // Each test skips one cell of the triple. A cell is skipped only
                                // if both its row and its column match.
                                if ((x1 != aux || y1 != aux1) && (x1 != ii || y1 != trip1) && (x1 != jj || y1 != trip2))
                                {
                                    for (int nn = 0; nn < candidatos[aux, aux1].Count; nn++)//indica la posición de los candidatos
                                    {
                                        if (candidatos[x1, y1].Contains(candidatos[aux, aux1][nn]))
                                        {
                                            candidatos[x1, y1].Remove(candidatos[aux, aux1][nn]);
                                            propagado = true;
                                        }
                                    }
                                    if (candidatos[x1, y1].Contains(kk))
                                    {
                                        candidatos[x1, y1].Remove(kk);
                                        propagado = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (propagado)
            {
                incDificultad = incDificultad + _INCREMENTODIFNAKEDTRIPLE;
            }
            return propagado;
        }

        /// <summary>
        /// Función auxiliar para NakedPair/Triple, nos devuelve la lista sin los elementos suministrados.
        /// </summary>
        /// <param name="lista">La lista de la que queremos eliminar los elementos.</param>
        /// <param name="x1">Elemento a eliminar.</param>
        /// <param name="x2">Elemento a eliminar.</param>
        /// <returns>La lista manipulada sin los elementos que queremos borrar.</returns>
        private List<int> CopyList(List<int> lista, int x1, int x2)
        {
            List<int> nuevaLista = new List<int>();

            for (int aux = 0; aux < lista.Count; aux++)
            {
                if ((lista[aux] != x1) && (lista[aux] != x2))
                {
                    nuevaLista.Add(lista[aux]);
                }
            }
            return nuevaLista;
        }

        //Naked Pair

        /// <summary>
        /// Dado un tablero, se calcula si se puede aplicar el algoritmo NakedPair para sacar soluciones o no.
        /// Si se encuentra restringe la búsqueda de candidatos y si se encuentra podemos inferir nuevas soluciones de nuevo.
        /// </summary>
        /// <param name="candidatos">Matriz de candidatos a soluciones del sudoku que no han sido calculadas por NP/NT.</param>
        /// <param name="incDificultad">Dificultad de aplicar el algoritmo (dependiendo de la dificultad puede ser más o menos útil para un sudoku en concreto).</param>
        /// <returns></returns>
        private bool ResolverNakedPair(ref List<int>[,] candidatos, out int incDificultad)
        {
            try
            {

                bool propagado = false;
                int i = 0;
                int j;

                incDificultad = 0;
                while (!propagado && (i < 9))
                {
                    j = 0;
                    while (!propagado && (j < 9))
                    {
                        //Si hay dos candidatos inicilalmente, naked pair y si además está repetido en la misma fila, 
                        //borramos los candidatos de las demás posiciones de la fila
                        if (candidatos[i, j].Count == 2)
                        {
                            int res;
                            int rez;
                            // res is the column of the later cell in the row that holds the same
                            // pair.
                            if (EstaRepetido(_BUSCARENFILA, candidatos, i, j, out res))
                            //borramos los candidatos de las demás posiciones de la fila
                            {
                                //Recorre la fila comprobando si están los candidatos aparecen en LA FILA, y si es así los borra.
                                for (int it = 0; it < 9; it++)
                                {
                                    // Both cells of the pair are skipped, so the pair itself is
                                    // never stripped.
                                    if ((it != j) && (it != res))//si no es la posición actual ni la posición repetida, ya que son naked pair
                                    {
                                        for (int it2 = 0; it2 < candidatos[i, j].Count; it2++)
                                        {
                                            if (candidatos[i, it].Contains(candidatos[i, j][it2]))
                                            {
                                                candidatos[i, it].Remove(candidatos[i, j][it2]);
                                                propagado = true;
                                            }
                                        }
                                    }
                                }
                            }
                            if (!propagado)
                            {
                                //Si no ha podido propagar en la fila, comprobamos si está repetido en la misma columna
                                if (EstaRepetido(_BUSCARENCOLUMNA, candidatos, i, j, out res))
                                //borramos los candidatos de las demás posiciones de la fila
                                {
                                    //Recorre la COLUMNA comprobando si están los candidatos aparecen en LA COLUMNA, y si es así los borra.
                                    for (int it = 0; it < 9; it++)
                                    {
                                        if ((it != i) && (it != res))//si no es la posición actual ni la posición repetida, ya que son naked pair
                                        {
                                            for (int it2 = 0; it2 < candidatos[i, j].Count; it2++)
                                            {
                                                if (candidatos[it, j].Contains(candidatos[i, j][it2]))
                                                {
                                                    candidatos[it, j].Remove(candidatos[i, j][it2]);
                                                    propagado = true;
                                                }
                                            }
                                        }
                                    }
                                }
                                if (!propagado)
                                {
                                    rez = 0;
                                    //Si no ha podido propagar en la columna, comprobamos si está repetido en el mismo cubo
                                    if (EstaRepetidoCubo(candidatos, i, j, out res, out rez))
                                    //borramos los candidatos de las demás posiciones del cubo
                                    {

                                        int resFila = i / 3;
                                        resFila *= 3;
                                        int resColumna = j / 3;
                                        resColumna *= 3;

                                        //Recorre el CUBO comprobando si están los candidatos aparecen en EL CUBO, y si es así los borra.
                                        for (int aux = 0; aux < 9; aux++)
                                        {
                                            int res2 = resFila + aux % 3;
                                            int res3 = resColumna + aux / 3;
                                            //si no es la posición actual ni la posición repetida y es posibilidad de Naked Pair
                                            if ((res2 != i || res3 != j) && (res2 != res || res3 != rez))
                                            {
                                                for (int it2 = 0; it2 < candidatos[i, j].Count; it2++)
                                                {
                                                    if (candidatos[res2, res3].Contains(candidatos[i, j][it2]))
                                                    {
                                                        candidatos[res2, res3].Remove(candidatos[i, j][it2]);
                                                        propagado = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        j++;
                    }
                    i++;
                }
                if (propagado)
                {
                    incDificultad = incDificultad + _INCREMENTODIFNAKEDPAIR;
                }
                return propagado;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
                incDificultad = 0;
                return false;
            }
        }

        /// <summary>
        /// Esta función, la más sencilla, comprueba fila a fila si hay posibilidades que se repitan o haya alguna con una sola posibilidad.
        /// Depende de la necesidad del algoritmo, se puede realizar o no la búsqueda en filas, en columnas o en cubos.
        /// </summary>
        /// <param name="solucion">Sudoku en cuestión.</param>
        /// <param name="candidatos">Conjunto de candidatos a soluciones del sudoku.</param>
        /// <param name="incDificultad">Dificultad de usar el algoritmo Simple.</param>
        /// <returns>True/False dependiendo de si se han encontrado soluciones por esta vía o no.</returns>
        private bool ResolverSimple(int[,] solucion, ref List<int>[,] candidatos, out int incDificultad)
        {
            bool propagado = false;
            incDificultad = 0;
            int[] posiciones;
            int[] coordenadas;
            int[,] coordenadasBi;

            //Examinar todas las filas, para el 1-9, el 2-9..
            for (int aux = 0; !propagado && (aux < 9); aux++)
            {
                //Cantidad de apariciones de cada número [uno, dos,..]
                posiciones = CalcularNumeroOcurrencias(_BUSCARENFILA, candidatos, aux, 0);
                //probar para el 1-9
                for (int aux2 = 0; !propagado && (aux2 < 9); aux2++)
                {
                    //si tiene una solución para [aux, aux2] ejemplo... fila 1, 2=2
                    if (posiciones[aux2] == 1)
                    {
                        //buscamos las coordenadas donde aparecen esos datos
                        coordenadas = BuscarPosiciones(_BUSCARENFILA, candidatos, posiciones[aux2], aux, aux2 + 1);
                        //si se cumple que lo que hay en candidatos todavía no es una solución entonces...
                        if (candidatos[aux, coordenadas[0]].Count > 1)
                        {
                            candidatos[aux, coordenadas[0]].Clear();
                            // Only the list is narrowed here. ResolverCasillasConUnSoloCandidato
                            // writes the value into the grid and propagates it on the next pass.
                            candidatos[aux, coordenadas[0]].Add(aux2 + 1);
                            propagado = true;
                        }
                    }
                }
                if (!propagado)//comprobar en columna
                {
                    //Examinar todas las incognitas en columna, para el 1-9, el 2-9..
                    posiciones = CalcularNumeroOcurrencias(_BUSCARENCOLUMNA, candidatos, 0, aux);
                    //for para cada número... 1, 2,..
                    for (int aux2 = 0; !propagado && (aux2 < 9); aux2++)
                    {
                        //si tiene una solución para [aux, aux2] ejemplo... fila 1, 2=2
                        if (posiciones[aux2] == 1)
                        {
                            //buscamos las coordenadas donde aparecen esos datos
                            coordenadas = BuscarPosiciones(_BUSCARENCOLUMNA, candidatos, posiciones[aux2], aux, aux2 + 1);
                            //si se cumple que lo que hay en candidatos todavía no es una solución entonces...
                            if (candidatos[coordenadas[0], aux].Count > 1)
                            {
                                candidatos[coordenadas[0], aux].Clear();
                                candidatos[coordenadas[0], aux].Add(aux2 + 1);
                                propagado = true;
                            }
                        }
                    }
                }
            }


            //si no ha propagado en filas, columnas.. y no es un triple (propagado=true) entonces comprueba si puede ser en un cubo
            if (!propagado)
            {
                //9 cubos
                for (int i = 0; !propagado && (i < 3); i++)
                {
                    for (int j = 0; !propagado && (j < 3); j++)
                    {
                        int res = i * 3;
                        int res2 = j * 3;
                        posiciones = CalcularNumeroOcurrencias(_BUSCARENCUBO, candidatos, res, res2);
                        //comprobamos todas las incognitas
                        for (int x = 0; !propagado && (x < 9); x++)
                        {
                            //si sólo hay 1 solución posible
                            if (posiciones[x] == 1)
                            {
                                //buscamos la posición
                                coordenadasBi = BuscarPosicionesCubo(candidatos, posiciones[x], res, res2, x + 1);
                                //comprobamos...
                                if (candidatos[coordenadasBi[0, 0], coordenadasBi[0, 1]].Count > 1)
                                {
                                    candidatos[coordenadasBi[0, 0], coordenadasBi[0, 1]].Clear();
                                    candidatos[coordenadasBi[0, 0], coordenadasBi[0, 1]].Add(x + 1);
                                    propagado = true;
                                }
                            }
                        }
                    }
                }
            }

            if (propagado)
            {
                incDificultad = incDificultad + _INCREMENTODIFSIMPLE;
            }
            return propagado;
        }

        /// <summary>
        /// Se comprueba si hay alguna celda vacía que todavía no se haya resuelto con los candidatos sólo y tenga un único candidato.
        /// </summary>
        /// <param name="solucion">Matriz de soluciones de la solución en la que se quieren propagar soluciones, es la solución del sudoku.</param>
        /// <param name="candidatos">Matriz de los candidatos de las casillas vacías.</param>
        /// <param name="incDificultad">Devuelve la dificultad que comporta esta técnica para resolver sudokus.</param>
        /// <returns>True/False en función de si hemos propagado ya una solución nueva o no (devuelve True si hemos solucionado una casilla).</returns>
        private bool ResolverCasillasConUnSoloCandidato(ref int[,] solucion, ref List<int>[,] candidatos, out int incDificultad)
        {
            incDificultad = 0;
            bool solucionado = false;
            //examina todas las filas y columnas
            for (int i = 0; i < 9; i++)
            {
                for (int j = 0; j < 9; j++)
                {
                    //si hay alguna una posición vacía
                    if (solucion[i, j] == 0)
                    {
                        //si es un candidato
                        if (candidatos[i, j].Count == 1)
                        {
                            //anotamos la solucion propagada
                            solucion[i, j] = candidatos[i, j][0];

                            //y propagamos el valor
                            solucionado = ActualizarCandidatos(ref candidatos, i, j, candidatos[i, j][0]);
                            // The difficulty grows by one for every cell filled in this sweep.
                            incDificultad = incDificultad + _INCREMENTODIFUNCANDIDATO;
                        }
                    }
                }
            }
            return solucionado;
        }

        /// <summary>
        /// Se comprueba si todas las casillas del sudoku están rellenas o si hay alguna casilla vacía.
        /// </summary>
        /// <param name="solucion">Solución del sudoku (matriz de soluciones actual).</param>
        /// <returns>True/False en función de si todas las casillas están rellenas o no.</returns>
        private bool EstaYaResuelto(int[,] solucion)
        {
            bool resuelto = true;
            int i = 0;

            //examina todas las filas
            while (resuelto && i < 9)
            {
                int j = 0;
                //examina todas las columnas
                while (resuelto && j < 9)
                {
                    //si encuentra algún candidato vacío en la solución
                    if (solucion[i, j] == 0)
                    {
                        resuelto = false;
                    }
                    j++;
                }
                i++;
            }
            return resuelto;
        }

        /// <summary>
        /// Comprueba si la solución no tiene candidatos y por tanto no tiene solución.
        /// </summary>
        /// <param name="candidatos">las posibles soluciones del sudoku.</param>
        /// <returns>True/False en función de si hay algún candidato que tenga cero opciones posibles</returns>
        private bool NoTieneSolucion(List<int>[,] candidatos)
        {
            bool noTieneSolucion = false;

            //recorremos todas las posiciones de candidatos
            int i = 0;
            //mientras no acabemos el array o encontremos algún valor del candidato sin candidatos, seguimos buscando
            while (!noTieneSolucion && i < 9)
            {
                int j = 0;
                while (!noTieneSolucion && j < 9)
                {
                    //si el candidato no tiene niguna casilla, ya no se puede resolver.
                    if (candidatos[i, j].Count == 0)
                    {
                        noTieneSolucion = true;
                    }
                    j++;
                }
                i++;
            }
            return noTieneSolucion;
        }

        /// <summary>
        /// Calcula el número de posibles soluciones dependiendo del estado de los candidatos de soluciones.
        /// </summary>
        /// <param name="solucion">Solución del sudoku que tenemos de momento, está vacía, lleva lo rellenado por candidatos</param>
        /// <param name="candidatos">Candidatos de las celdas vacías, con posibles soluciones.</param>
        /// <param name="incDificultad">Dificultad del algoritmo BruteForce(PruebaYError).</param>
        /// <returns>Devuelve el número de soluciones encontradas usando el algoritmo PruebaYError.</returns>
        private int CalcularNumeroSoluciones(ref int[,] solucion, List<int>[,] candidatos, out int incDificultad)
        {
            int solucionesAlcanzadas = 0;
            int contador = 0;
            incDificultad = 0;
            int incDificultadResultado = 0;
            int[,] solucionTemporal;
            int[,] solucionTemporal2 = null;

            bool esUnica = true;
            int cont = 2;//contador para comprobar si todos tienen soluciones de 2 posibles

            while (esUnica && cont <= 9)
            {

                int x = 0;
                while (esUnica && (x < 9))
                {
                    //Comprobamos con dos solo en posiciones candidatos y hacemos pruebas
                    int y = 0;
                    while (esUnica && (y < 9))
                    {
                        //Si encontramos un candidato que tiene muchas posibilidades (2, 3, ..) entonces
                        //probamos con cada una de ellas para descartar...(si hay varias posibilidades guardamos el ultimo)
                        if (candidatos[x, y].Count == cont)
                        {
                            //Comprobamos que hay varios candidatos posibles sólo
                            int posibilidades = 0;

                            while (esUnica && (posibilidades < candidatos[x, y].Count))
                            {
                                //Copiamos todas las posibilidades de solución
                                // A deep copy is needed, because every branch must start from the
                                // same lists while propagation changes them in place.
                                List<int>[,] copiaCandidatos = Copy(candidatos);
                                //Borramos todas las posibilidades salvo la que queremos probar ahora
                                //y actualizamos dicha posibilidad concreta
                                copiaCandidatos[x, y].Clear();
                                copiaCandidatos[x, y].Add(candidatos[x, y][posibilidades]);

                                //Propagamos las soluciones
                                if (ActualizarCandidatos(ref copiaCandidatos, x, y, candidatos[x, y][posibilidades]))
                                {
                                    //Si obtenemos la candidatos 
                                    if ((contador = Resolver(solucion, copiaCandidatos, out solucionTemporal, out incDificultad)) == 1)//overlean - trampeja
                                    {
                                        solucionTemporal2 = CopiarTablero(solucionTemporal);
                                        incDificultadResultado = incDificultad;
                                    }
                                    solucionesAlcanzadas = solucionesAlcanzadas + contador;
                                    if (solucionesAlcanzadas > 1)
                                    {
                                        esUnica = false;
                                    }
                                }

                                posibilidades++;
                            }
                            if (solucionesAlcanzadas == 1)
                            {
                                if (esUnica)
                                {
                                    // Exactly one solution across all branches: the board becomes
                                    // that solution, and the trial-and-error weight is added to
                                    // the difficulty of that branch.
                                    incDificultad = incDificultadResultado + _INCREMENTODIFFUERZABRUTA;
                                    solucion = CopiarTablero(solucionTemporal2);
                                }
                            }
                            // This ends every loop, so no second cell is branched even when no
                            // branch gave a solution.
                            esUnica = false;
                        }
                        y++;
                    }
                    x++;
                }
                cont++;
            }

            return solucionesAlcanzadas;
        }
        #endregion

        /// <summary>
        /// Función que de un sudoku, obtiene los candidatos que tiene en las casillas para poder obtener soluciones.
        /// </summary>
        /// <param name="tableroInicial">Sudoku del que queremos obtener y organizar los datos de los candidatos a soluciones.</param>
        /// <returns></returns>
        public List<int>[,] CalcularCandidatos(int[,] tableroInicial)
        {
            List<int>[,] candidatos = Initialise();

            //Para cada casilla vacía  da solución se calculan los posibles candidatos, 
            //es decir, es una opción de solución que no viola ninguna de las reglas del sudoku, esos posibles candidatos puede ser
            //que fueran obtenidos por otro lado, pero no está en las tres reglas esenciales del sudoku (cubo, fila y columna)
            for (int ii = 0; ii < 9; ii++)
            {
                for (int jj = 0; jj < 9; jj++)
                {
                    if (tableroInicial[ii, jj] != 0)//If not empty
                    {
                        candidatos[ii, jj].Clear();
                        candidatos[ii, jj].Add(tableroInicial[ii, jj]);
                        ActualizarCandidatos(ref candidatos, ii, jj, tableroInicial[ii, jj]);
                    }
                }
            }
            return candidatos;
        }

        /// <summary>
        /// Public entry point: solves a given grid and returns its number of solutions (0, 1, or
        /// more when stopped early). The grid passed in is not changed, and the solved grid comes
        /// back in sudoku.
        /// </summary>
        public int ResolverSudokuDado(int[,] tableroInicial, out int[,] sudoku)
        {
            int dif;
            List<int>[,] candidatos = CalcularCandidatos(tableroInicial);
            int numSoluciones = Resolver(tableroInicial, candidatos, out sudoku, out dif);
            return numSoluciones;
        }

        /// <summary>
        /// Función que gobierna la resolución del sudoku en cuestión, en base a un tablero inicial, un número de candid
        /// </summary>
        /// <param name="sudokuInicial">Sudoku inicial del que queremos calcular su solución</param>
        /// <param name="candidatos">Matriz de candidatos para las soluciones</param>
        /// <param name="solucion">Solución del sudoku que se pasa por referencia</param>
        /// <param name="dificultad">Dificultad que entraña resolver el sudoku</param>
        /// <returns>Número de soluciones encontradas (0-Sin solución, 1-Una solución, ...)</returns>
        private int Resolver(int[,] sudokuInicial, List<int>[,] candidatos, out int[,] solucion, out int dificultad)
        {
            //SE COPIA EL TABLERO INICIAL
            solucion = CopiarTablero(sudokuInicial);      // Se copia para no modificar                

            bool propagado = true;
            int solucionesAlcanzadas = 0;
            int incDificultad = 0;
            dificultad = 0;

            //Se recorren todos los candidatos buscando posibilidades para la solución donde los candidatos coinciden (máscara)
            while (propagado)
            {
                //Puesto a false, se examina cada algoritmo
                propagado = false;
                //Si se propaga una solución, se comprueba en todo el sudoku simplificado. 
                //si tampoco se propaga nada, 9 cubos más el número de filas por la izquierda
                if (!(propagado = ResolverCasillasConUnSoloCandidato(ref solucion, ref candidatos, out incDificultad)))
                {
                    //si la candidata simple no da resultados (propagado=false) entonces se siguen examinando las filas y columnas
                    if (!(propagado = ResolverSimple(solucion, ref candidatos, out incDificultad)))
                    {
                        //si el NP no da resultados entonces se siguen examinando las filas, columnas y cubos.
                        if (!(propagado = ResolverNakedPair(ref candidatos, out incDificultad)))
                        {
                            //si NT no da resultados entonces se siguen examinando las filas, columnas y cubos.
                            if (!(propagado = ResolverNakedTriple(ref candidatos, out incDificultad)))
                            {
                                //si HP no da resultados entonces se siguen examinando las filas, columnas y cubos.
                                if (!(propagado = ResolverHiddenPair(ref candidatos, out incDificultad)))
                                {
                                    //si HT no da resultados entonces se siguen examinando las filas, columnas y cubos.
                                    if (!(propagado = ResolverHiddenTriple(ref candidatos, out incDificultad)))
                                    {
                                        //si HT no da resultados entonces se siguen examinando las filas, columnas y cubos.
                                        if (!(propagado = ResolverPointingPairs(ref candidatos, out incDificultad)))
                                        {
                                            //si HT no da resultados entonces se siguen examinando las filas, columnas y cubos.
                                            if (!(propagado = ResolverBoxLine(ref candidatos, out incDificultad)))
                                            {
                                                //agotadas las posibilidades más sencillas por solución, buscamos por pruebas, 
                                                //pero sabiendo que hay solución (el sudoku vendrá del generador que sabemos que hay solución única)

                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Weights are added only for a change that worked, so the failed techniques in a
                // pass add nothing.
                if (propagado)//Si se propaga nos interesa añadir dificultad, sino no
                {
                    //Añadimos la nueva dificultad encontrada a la dificultad del sudoku, y la volvemos a poner a 0 la dificultad adicional
                    dificultad = dificultad + incDificultad;
                    incDificultad = 0;
                }
            }

            //comprobar si no hay solución:
            if (NoTieneSolucion(candidatos))
            {
                //En caso de que no tenga solución siempre devuelve 0
                solucionesAlcanzadas = 0;
            }
            else if (EstaYaResuelto(solucion)) //Se comprueba si el sudoku está ya resuelto o si no.
            {
                //Si en busca de candidatos, no hay ninguno con la solución correcta
                //se comprueba si hay solución o no.
                solucionesAlcanzadas = 1;
            }
            else
            {
                //Si llegamos a este momento quiere decir que no se pueden propagar (agotados los candidatos sin solución).
                solucionesAlcanzadas = CalcularNumeroSoluciones(ref solucion, candidatos, out incDificultad);
                dificultad = dificultad + incDificultad;
            }
            return solucionesAlcanzadas;
        }


        /// <summary>
        /// Parses a row-major string of digits (index i gives row i/9 and column i%9) into solucion
        /// and fresh candidate lists. A value is removed from its peers, but the cell's own list is
        /// left with all nine values.
        /// </summary>
        private void PruebaString(string tablero, ref int[,] solucion, ref List<int>[,] candidatos)
        {
            //Se inicializan los candidatos 
            candidatos = Initialise();

            //Se examinan todos los y se copia la solución y el candidato 
            for (int i = 0; i < tablero.Length; i++)
            {
                int x = i / 9;
                int y = i % 9;
                // Every character must be a digit, or int.Parse throws.
                int valor = int.Parse(tablero.Substring(i, 1));

                //Se guarda el valor en el tablero
                solucion[x, y] = valor;

                //Calculamos los candidatos
                if (valor != 0)
                {
                    ActualizarCandidatos(ref candidatos, x, y, valor);
                }
            }
        }

        #region Generador de sudokus

        /// <summary>
        /// Función que se encarga de generar un sudoku con sus datos correspondientes.
        /// El sudoku se genera aleatoriamente en base a las reglas del mismo.
        /// </summary>
        /// <param name="tabInicial">El tablero que crea inicialmente, es el que se suministrará al jugador.</param>
        /// <param name="sol">El tablero correcto correspondiente al sudoku.</param>
        /// <param name="dif">La dificultad del sudoku medida en función de las técnicas necesarias para su resolución (más tecnica = más dificultad).</param>
        /// <param name="numeroDeCeldas">El número de pistas que se han puesto en el sudoku para su resolución.</param>
        /// <returns>Booleano que nos dice si se ha generado un sudoku correcto o no.</returns>
        public bool Generar(out int[,] tabInicial, out int[,] sol, out int dif, out int numeroDeCeldas)
        {
            //Tablero correcto
            int[,] solucion = new int[9, 9];
            //Sudoku con mínimo o máxmo indicado de pistas
            int[,] tablero = Inicializar();
            //Candidatos de solución para cada casilla vacía
            List<int>[,] candidatosSolucion = Initialise();

            int soluciones = 0;
            int pistas = 0;
            int dificultad = 0;

            //Generamos incialmente el mínimo de pistas prudente (26 en este caso) para sudokus de 9x9
            bool confirmado = true;
            // The assignment inside the condition ends the loop on the first clue that cannot be
            // placed, and confirmado keeps that failure.
            while ((pistas < _MINIMOPISTAS) && (confirmado = AniadirNumero(ref tablero, ref candidatosSolucion)))
            {
                pistas++;
            }
            if (confirmado)
            {
                //Busca la dificultad si hay suficiente (o pocas) pistas para un sudoku con solución única
                //Mientras que el número de pistas sean menos de 50 (El máximo de pistas es 50 con la técnica de eliminar
                //dispersamente...), y el número de soluciones sea mayor a 1 (dificultad y unicidad)
                while (confirmado && ((soluciones = Resolver(tablero, candidatosSolucion, out solucion, out dificultad)) > 1) && pistas < _MAXPISTAS)
                {
                    //Añadimos un nuevo número al tablero
                    confirmado = AniadirNumero(ref tablero, ref candidatosSolucion);
                    //Aumentamos las pistas
                    pistas++;
                    //Inicializamos a 0 la variable soluciones
                    soluciones = 0;
                }
                //Se ha añadido el máximo de cifras del sudoku, por lo que se ha pasado (mucho error involucrado)
                if (!(pistas < _MAXPISTAS))
                {
                    confirmado = false;
                }
                //si no hay solución, quiere decir que el algoritmo se ha equivocado o no se ha ejecutado correctamente
                if (soluciones == 0)
                {
                    confirmado = false;
                }
            }
            if (confirmado)
            {
                //Si se ejecuta este proceso es porque hay solución única en el tablero generado
                numeroDeCeldas = pistas;
                tabInicial = tablero;
                sol = solucion;
                dif = dificultad;
            }
            else
            {
                //Se devuelve el tablero vacío, la solución vacía, 0 pistas en el mismo y la dificultad 0
                numeroDeCeldas = 0;
                tabInicial = tablero;
                sol = solucion;
                dif = dificultad;
            }
            return confirmado;
        }


        /// <summary>
        /// Esta función se destiende de otras intercambiando varialbes multidimensionales en vez de varios parámetros del organigrama.
        /// Se calculan las soluciones de un determinado sudoku generado o semi-generado y se asigna dichas soluciones a una casilla vacía en concreto.
        /// </summary>
        /// <returns>Un sudoku con nuevas soluciones en casillas vacías.</returns>
        public int[,] Generate()
        {
            //Guardaremos las posiciones en la que no se puede meter un número, pero que 
            //pueden existir números en posiciones previas que hagan un error. Por lo que 
            //si no se puede generar en una posición tendremos que volver a tratar la posición
            //anterior
            Dictionary<string, List<int>[,]> guardarPos = new Dictionary<string, List<int>[,]>();

            int[,] sudoku = new int[9, 9];
            List<int>[,] candidatos = Initialise();
            bool atorado = false;
            List<int> probados = new List<int>();

            for (int xx = 0; xx < 9; xx++)
            {
                for (int yy = 0; yy < 9; yy++)
                {
                    // probados is reset for each cell, so values that failed at one position can
                    // be tried again at the next.
                    probados = new List<int>();
                    if (atorado)
                    {
                        // Backtracking moves up to the row above the stuck one and back to column 0.
                        // After a dead end at the last column the loop has already passed to the next
                        // row (yy == 0), so it goes up one more. The yy set here is used as it stands,
                        // because the loop increment only runs at the end of the body.
                        if (yy == 0) xx--;//la fila atascada es la anterior
                        xx--;//fila anterior
                        yy = 0;//primera columna

                        //Marcar en candidatos la fila y a cero, variable locales?
                        guardarPos.TryGetValue(xx + "" + yy, out candidatos);
                        // Clearing starts at the restored row, so all cells from there to the end
                        // must be filled again.
                        for (int hh = xx; hh < 9; hh++)
                        {
                            for (int hh2 = 0; hh2 < 9; hh2++)
                            {
                                sudoku[hh, hh2] = 0;
                            }
                        }
                    }

                    bool no = false;
                    List<int>[,] candidatos2 = Copy(candidatos);
                    while (!no && probados.Count < 9)
                    {
                        bool todoBien = false;//No se ha podido asignar se establece como violado
                        int valor = generadorAleatorio.Next(1, 10);
                        // Redraw until the value has not been tried yet. This always ends, because
                        // the outer loop stops once all 9 have been tried.
                        while (probados.Contains(valor))
                        {
                            valor = generadorAleatorio.Next(1, 10);
                        }

                        // Check reads the grid as it is now, so cells already cleared by
                        // backtracking do not block values.
                        todoBien = Check(xx, yy, valor, sudoku);
                        if (todoBien)//La posición concreta cumple los requisitos para ver si puede violar una regla del check
                        {
                            //Llenar el tablero, guardar el estado de candidatos
                            sudoku[xx, yy] = valor;
                            if (guardarPos.ContainsKey(xx + "" + yy))
                            {
                                guardarPos.Remove(xx + "" + yy);
                            }
                            // Any earlier snapshot for this cell is replaced, so the one for the
                            // latest value placed here is kept.
                            guardarPos.Add(xx + "" + yy, candidatos2);
                            candidatos = candidatos2;
                            no = true;
                            atorado = false;
                        }
                        else
                        {
                            if (!probados.Contains(valor))
                            {
                                probados.Add(valor);
                            }
                        }
                    }
                    if (!no)
                    {
                        atorado = true;
                    }
                }
            }
            return sudoku;
        }

        /// <summary>
        /// Función que examina el sudoku y comprueba si es válido el valor pasado como parámetro.
        /// </summary>
        /// <param name="row">Fila en la que se quiere comprobar la solución</param>
        /// <param name="col">Fila en la que se quiere comprobar la solución</param>
        /// <param name="cellValue">Valor que se quiere comprobar</param>
        /// <param name="data">El valor del sudoku en uso o del sudoku dependiendo de la función para el que se vaya a consultar si no viola las reglas</param>
        /// <returns></returns>
        private bool Check(int row, int col, int cellValue, int[,] data)
        {
            // Check the row
            for (int i = 0; i < 9; i++)//Examinamos todas las filas
            {
                if (data[row, i] == cellValue)
                {
                    return false;
                }
            }
            // Check the column
            for (int i = 0; i < 9; i++)//Examinamos todas las columnas
            {
                if (data[i, col] == cellValue)
                {
                    return false;
                }
            }
            //Check the sub matrix
            int loopRowStart = LoopStart(row);//Del 0-9 comprobamos en qué casilla se encuentra
            int loopColStart = LoopStart(col);

            for (int i = loopRowStart; i <= loopRowStart + 2; i++)
            {
                for (int j = loopColStart; j <= loopColStart + 2; j++)
                {
                    if (data[i, j] == cellValue)//Comprobamos si existe ya el valor en dicha sub-matriz
                    {
                        return false;//El número colisiona
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Función para determinar qué casilla se encuentra el valor row/col
        /// </summary>
        /// <param name="position">Fila/Columna</param>
        /// <returns></returns>
        private int LoopStart(int position)
        {
            int remaining = (position + 1) % 10;
            if (remaining < 4)
            {
                return 0;
            }
            else if (remaining >= 4 && remaining < 7)
            {
                return 3;
            }
            else
            {
                return 6;
            }
        }

        #endregion

        #region Funciones Aux Generator
        /// <summary>
        /// Función que se usa para la función de generar sudoku.
        /// Esta función inicializa los valores de cada una de las posiciones de la matriz a 0.
        /// </summary>
        /// <returns>Devuelve la matriz inicialializada a 0.</returns>
        private int[,] Inicializar()
        {
            int[,] tablero = new int[9, 9];

            //inicializamos todas las casillas a vacio (0)
            for (int ii = 0; ii < 9; ii++)
            {
                for (int jj = 0; jj < 9; jj++)
                {
                    tablero[ii, jj] = 0;
                }
            }
            return tablero;
        }

        /// <summary>
        /// Función que se usa para problemas de generador de sudokus.
        /// Se guardan las listas como valores y no como referencias para poder manejar diferentes soluciones posibles (no crea interferencia).
        /// </summary>
        /// <returns></returns>
        private List<int>[,] Initialise()
        {
            List<int>[,] candidatos = new List<int>[9, 9];

            for (int xx = 0; xx < 9; xx++)
            {
                for (int yy = 0; yy < 9; yy++)
                {
                    candidatos[xx, yy] = new List<int>();
                    //Para cada casilla se ponen todos los candidatos posibles de 1 a 9
                    for (int zz = 1; zz <= 9; zz++)
                    {
                        candidatos[xx, yy].Add(zz);
                    }
                }
            }
            return candidatos;
        }

        /// <summary>
        /// Función que se usa para problemas de generador de sudokus.
        /// Se guardan las listas como valores y no como referencias para poder manejar diferentes soluciones posibles (no crea interferencia).
        /// </summary>
        /// <returns></returns>
        private List<int>[,] Copy(List<int>[,] data)
        {
            List<int>[,] candidatos = new List<int>[data.GetLength(0), data.GetLength(1)];

            for (int xx = 0; xx < data.GetLength(0); xx++)
            {
                for (int yy = 0; yy < data.GetLength(1); yy++)
                {
                    candidatos[xx, yy] = new List<int>();
                    //Para cada casilla se copian sus candidatos
                    candidatos[xx, yy].AddRange(data[xx, yy]);
                }
            }
            return candidatos;
        }

        /// <summary>
        /// Función heredada que no sé como calcula.
        /// </summary>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <param name="platform"></param>
        /// <param name="cube"></param>
        private void SolveForCube(int row, int col, ref int[,] platform, ref int[,] cube)
        {
            bool ok = false;
            ArrayList available = new ArrayList();
            for (int ii = row; ii <= 2 + row; ii++)
            {
                for (int jj = col; jj <= col + 2; jj++)
                {
                    if (platform[ii, jj] <= 0)//Empty cell
                    {
                        available = new ArrayList();
                        for (int kk = 1; kk <= 9; kk++)
                        {
                            ok = true;
                            // The box test uses the snapshot in cube, taken before this call, so
                            // values placed by this call are not seen there. They are seen by the
                            // row and column tests, which read platform directly.
                            if (AlreadyInCube(cube, kk))
                            {
                                ok = false;
                            }
                            else
                            {
                                for (int i = 0; i <= 8; i++)
                                {
                                    if (platform[ii, i] == kk)
                                    {
                                        ok = false;
                                        break;
                                    }
                                }
                                for (int i = 0; i <= 8; i++)
                                {
                                    if (platform[i, jj] == kk)
                                    {
                                        ok = false;
                                        break;
                                    }
                                }
                            }

                            if (ok)
                            {
                                available.Add(kk);
                            }

                        }
                        if (available.Count == 1)
                        {
                            // Writing to platform at once means cells later in the same box see
                            // this value in their row and column checks.
                            platform[ii, jj] = (int)available[0];
                            midStore[ii, jj] = (int)available[0];
                        }
                        else
                        {
                            // A new list is made for each empty cell, so no two cells in midStore
                            // share a list.
                            midStore[ii, jj] = available;

                        }
                    }
                }
            }
        }

        #endregion
        #endregion
    }
}
