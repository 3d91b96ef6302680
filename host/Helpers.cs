/*
 * Drives two UI behaviours frame by frame through Runner.Step and prints what they show. Pinch
 * sets scripted touches with Input.SetTouches before each step and reads PinchInOut.Value. Loading
 * builds a LoadingScript with one child label per letter and sets its fields by name. It then
 * starts the script, stops it partway, and prints each label's height as the frames pass.
 */
using System;
using UnityEngine;

// The small behaviours: a pinch read from two touches, and the loading text's wave.
public static class Helpers
{
    public static int Pinch()
    {
        PinchInOut pinch = new PinchInOut();
        // The gap is 100 at frame 0, rises by 20 a frame to 200 at frame 5, and falls back to 100
        // at frame 10. From frame 11 only the first finger is set, so touchCount drops from 2 to
        // 1.
        for (int frame = 0; frame < 14; frame++)
        {
            // Two fingers touch 100 apart, part for five frames, close for five, then one lifts.
            float gap = (frame <= 5) ? 100 + frame * 20 : 200 - (frame - 5) * 20;
            // Only the first frame reports Began; every later frame reports Moved, as a held
            // finger would.
            TouchPhase phase = (frame == 0) ? TouchPhase.Began : TouchPhase.Moved;
            // The fingers sit on either side of x = 300, so at frame 5 (gap 200) they are at x =
            // 200 and x = 400.
            Touch first = new Touch { fingerId = 0, position = new Vector2(300 - gap / 2, 300), phase = phase };
            Touch second = new Touch { fingerId = 1, position = new Vector2(300 + gap / 2, 300), phase = phase };
            if (frame < 11)
            {
                Input.SetTouches(first, second);
            }
            else
            {
                Input.SetTouches(first);
            }
            // The value is printed before the frame is stepped.
            Console.WriteLine("frame {0,2}  fingers {1}  pinch {2}", frame, Input.touchCount, pinch.Value);
            Runner.Step();
        }
        return 0;
    }

    public static int Loading(string word)
    {
        LoadingScript loading = Scene.Add<LoadingScript>("Loading");
        GameObject original = new GameObject("Label");
        original.transform.localPosition = new Vector3(0, 10, 0);
        Transform[] labels = new Transform[word.Length];
        for (int i = 0; i < word.Length; i++)
        {
            labels[i] = new GameObject(word[i].ToString()).transform;
            labels[i].SetParent(loading.transform);
            labels[i].localPosition = new Vector3(i * 20, 10, 0);
        }
        // The fields are set before Initialize and StartLoading run, so the script works on the
        // labels built here.
        Scene.Set(loading, "originalLabel", original);
        Scene.Set(loading, "labels", labels);
        loading.Initialize(word);
        loading.StartLoading();
        for (int frame = 0; frame < 60; frame++)
        {
            // The script is stopped at frame 45 of 60, so the last frames show the labels after
            // StopLoading.
            if (frame == 45)
            {
                loading.StopLoading();
                Console.WriteLine("StopLoading");
            }
            Runner.Step();
            // A line is printed every third frame (0, 3, …, 57), giving 20 lines, with each height
            // formatted as "00.0".
            if (frame % 3 == 0)
            {
                Console.WriteLine("t={0,4:F2}s  {1}", Time.realtimeSinceStartup, string.Join(" ", Array.ConvertAll(labels, l => l.name + l.localPosition.y.ToString("00.0"))));
            }
        }
        return 0;
    }
}
