/*
 * Opens a window, makes it current and reports whether the renderer offers only OpenGL 1.1. It
 * then drives all three views through two frames, changing size, rotation and divisions each frame
 * and swapping buffers after rendering, and disposes every object in reverse order of creation.
 */
using System;
using cysatix;

namespace example
{
    /// <summary>
    /// Draws two frames of the three sensor views, as a calling program does.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            GraphicsWindow window = new GraphicsWindow(GraphicsWindow.AntiAliasing.None);
            window.MakeCurrent();
            Console.WriteLine("only OpenGL 1.1: " + WBasicSensorView.IsOnlyOpenGlV11());

            WBasicSensorView basic = new WBasicSensorView();
            WHsiCalibrationView hsi = new WHsiCalibrationView();
            WSensorAlignmentView alignment = new WSensorAlignmentView();
            // Render draws nothing until Initialize has run, so both calls come before the loop.
            hsi.Initialize();
            alignment.Initialize();

            for (int frame = 1; frame <= 2; frame++)
            {
                basic.SensorTypeDetermined(frame);
                basic.SetRotation(10 * frame, 5 * frame, -frame);
                // Resize takes height before width, so frame 2 sets 960 high by 1280 wide.
                hsi.Resize(480 * frame, 640 * frame);
                alignment.Resize(240 * frame, 320 * frame);
                hsi.SetRotation(30 * frame, 15 * frame, 2 * frame);
                hsi.SetNumberOfDivisions(4u * (uint)frame);
                hsi.Render();
                alignment.Render();
                window.SwapBuffers();
            }

            alignment.Dispose();
            hsi.Dispose();
            basic.Dispose();
            window.Dispose();
        }
    }
}
