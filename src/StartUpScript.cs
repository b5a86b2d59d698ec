/*
 * Runs the grid: SetTiles builds a padded int map and one cube for each inner cell, and every
 * frame Read copies the cubes' isAlive into the map so mouse edits count. While unpaused, a timer
 * adds up frame time, and once it passes duration, Check computes the next generation in place and
 * Print writes it back to the cubes.
 */
using UnityEngine;

public class StartUpScript : MonoBehaviour
{
    public GameObject cube;

    public bool isPaused;

    public GameObject[,] cubes;
    /// <summary>
    /// Two larger than the grid in each direction; the outer ring is never written, stays 0 and
    /// counts as dead neighbours, so the edges do not wrap.
    /// </summary>
    public int[,] map;
    public int numberX;
    public int numberY;

    public float sizeX;
    public float sizeY;
    public float spacingX;
    public float spacingY;
    public float alignX;
    public float alignY;

    private float timer;
    public float duration;

    // Use this for initialization
    void Start()
    {
        timer = 0;
        duration = 0.03f;
        isPaused = true;
        SetTiles();
    }

    // Update is called once per frame
    void Update()
    {
        Read(map);

        if (!isPaused)
        {
            timer += Time.deltaTime;
            // At 60 frames per second (about 0.0167 s per frame) with duration 0.03, this test
            // passes on every second frame; resetting the timer to 0 drops the leftover time.
            if (timer > duration)
            {
                Check(map);
                Print(map);
                timer = 0;
            }
        }
    }

    public void SetTiles()
    {
        map = new int[numberX + 2, numberY + 2];
        cubes = new GameObject[numberX + 2, numberY + 2];

        for (int i = 1; i < numberX + 1; i++)
        {
            for (int j = 1; j < numberY + 1; j++)
            {
                // CubeScript.Start replaces this spawn position, using posX, posY and the size
                // values set below.
                GameObject tempCube = Instantiate(cube, new Vector3(i - 20, j - 10, 0), Quaternion.identity);
                tempCube.GetComponent<CubeScript>().posX = i;
                tempCube.GetComponent<CubeScript>().posY = j;
                tempCube.GetComponent<CubeScript>().sizeX = sizeX;
                tempCube.GetComponent<CubeScript>().sizeY = sizeY;
                tempCube.GetComponent<CubeScript>().spacingX = spacingX;
                tempCube.GetComponent<CubeScript>().spacingY = spacingY;
                tempCube.GetComponent<CubeScript>().alignX = alignX;
                tempCube.GetComponent<CubeScript>().alignY = alignY;
                cubes[i, j] = tempCube;
            }
        }

    }

    void CopyMap(int[,] ori, int[,] copy)
    {
        for (int i = 0; i < ori.GetLength(0); i++)
        {
            for(int j = 0; j < ori.GetLength(1); j++)
            {
                copy[i, j] = ori[i, j];
            }
        }
    }

    void Read(int[,] map)
    {
        for (int i = 1; i < numberX + 1; i++)
        {
            for (int j = 1; j < numberY + 1; j++)
            {
                map[i, j] = cubes[i, j].GetComponent<CubeScript>().isAlive;
            }
        }
    }

    public void Check(int[,] map)
    {
        // A separate buffer keeps cells updated earlier in the loop from changing the neighbour
        // counts of later cells.
        int[,] Next = new int[numberX + 2, numberY + 2];

        CopyMap(map, Next);

        for (int i = 1; i < numberX + 1; i++)
        {
            for (int j = 1; j < numberY + 1; j++)
            {
                int count = 0;
                count =
                map[i - 1, j - 1] + map[i - 1, j] + map[i - 1, j + 1]
                    + map[i, j - 1] + map[i, j + 1]
                + map[i + 1, j - 1] + map[i + 1, j] + map[i + 1, j + 1];

                // For example, a dead cell with exactly 3 live neighbours is born, a live cell
                // with 2 survives, and a cell with 1 or 4 live neighbours becomes 0.
                if (count < 2 || count > 3)
                {
                    Next[i, j] = 0;
                }
                if (count == 2)
                {
                    Next[i, j] = map[i, j];
                }
                if (count == 3)
                {
                    Next[i, j] = 1;
                }
            }
        }
        CopyMap(Next, map);
    }

    void Print(int[,] map)
    {
        for (int i = 1; i < numberX + 1; i++)
        {
            for (int j = 1; j < numberY + 1; j++)
            {
                cubes[i, j].GetComponent<CubeScript>().isAlive = map[i, j];
            }
        }
    }

    public void DestroyTiles()
    {
        for (int i = 1; i < numberX + 1; i++)
        {
            for (int j = 1; j < numberY + 1; j++)
            {
                Destroy(cubes[i,j]);
            }
        }
    }
}
