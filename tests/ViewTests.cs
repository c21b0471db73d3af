/*
 * Checks the wrapper classes by capturing what they print and comparing it with exact text. A view
 * prints a line only while a window is current on the calling thread, the HSI and alignment views
 * only after Initialize, and SwapBuffers prints a running frame count. Further tests cover the
 * OpenGL 1.1 check, the refusal of unsupported anti-aliasing and disposing twice.
 */
using System;
using System.IO;
using System.Threading;
using cysatix;
using Xunit;

namespace cysatix.Tests
{
    /// <summary>
    /// Reads what the stand-in renderer writes to standard output, so every test stays in this
    /// one class: xunit runs the tests of one class one at a time.
    /// </summary>
    public class ViewTests
    {
        /// <summary>
        /// Redirects Console.Out to a string writer while the action runs and restores the original
        /// in finally, so later output still reaches the console even when the action throws.
        /// </summary>
        private static string Capture(Action action)
        {
            TextWriter original = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(original);
            }
            // WriteLine ends lines with the platform newline, so \r\n becomes \n to let the
            // expected strings match on every platform.
            return output.ToString().Replace("\r\n", "\n");
        }

        [Fact]
        public void ViewRendersWhileWindowIsCurrentAndSwapBuffersCountsFrames()
        {
            string output = Capture(() =>
            {
                GraphicsWindow window = new GraphicsWindow();
                window.MakeCurrent();
                // Setting the sensor type draws at once, with the rotation still zero.
                new WBasicSensorView().SensorTypeDetermined(1);
                window.SwapBuffers();
                // The window counts its own swaps, so two swaps print frame 1 and then frame 2.
                window.SwapBuffers();
            });

            Assert.Equal("basic sensor 1 yaw 0 pitch 0 roll 0\nframe 1\nframe 2\n", output);
        }

        [Fact]
        public void ViewRendersNothingWhileNoWindowIsCurrent()
        {
            string output = Capture(() =>
            {
                // The current window is tracked per thread, so a new thread has none even if
                // earlier tests made one current on the test thread.
                Thread thread = new Thread(() =>
                {
                    WSensorAlignmentView view = new WSensorAlignmentView();
                    view.Initialize();
                    view.Render();
                    new WBasicSensorView().SensorTypeDetermined(1);
                });
                thread.Start();
                thread.Join();
            });

            Assert.Equal("", output);
        }

        [Fact]
        public void AntiAliasingOtherThanNoneThrows()
        {
            // Value 1 lies outside the enum, which defines only None; ThrowsAny accepts any
            // exception type.
            Assert.ThrowsAny<Exception>(() => new GraphicsWindow((GraphicsWindow.AntiAliasing)1));
        }

        [Fact]
        public void BasicViewDrawsSensorTypeAndRotation()
        {
            string output = Capture(() =>
            {
                new GraphicsWindow(GraphicsWindow.AntiAliasing.None).MakeCurrent();
                WBasicSensorView view = new WBasicSensorView();
                view.SensorTypeDetermined(7);
                view.SetRotation(1, 2, -3);
            });

            // SetRotation redraws with the type set before, so each call adds a line.
            Assert.Equal("basic sensor 7 yaw 0 pitch 0 roll 0\nbasic sensor 7 yaw 1 pitch 2 roll -3\n", output);
        }

        [Fact]
        public void IsOnlyOpenGlV11FollowsReportedVersion()
        {
            // The variable is saved and restored so other tests see it unchanged.
            string saved = Environment.GetEnvironmentVariable("MESA_GL_VERSION_OVERRIDE");
            try
            {
                Environment.SetEnvironmentVariable("MESA_GL_VERSION_OVERRIDE", "1.1");
                Assert.True(WBasicSensorView.IsOnlyOpenGlV11());
                Environment.SetEnvironmentVariable("MESA_GL_VERSION_OVERRIDE", "3.3");
                Assert.False(WBasicSensorView.IsOnlyOpenGlV11());
            }
            finally
            {
                Environment.SetEnvironmentVariable("MESA_GL_VERSION_OVERRIDE", saved);
            }
        }

        [Fact]
        public void HsiViewRendersOnlyAfterInitializeWithSizeRotationAndDivisions()
        {
            string output = Capture(() =>
            {
                new GraphicsWindow().MakeCurrent();
                WHsiCalibrationView view = new WHsiCalibrationView();
                view.Resize(480, 640);
                view.SetRotation(10, 20, -30);
                view.SetNumberOfDivisions(8);
                // Prints nothing since Initialize hasn't run, yet the settings made before it
                // still appear in the later line.
                view.Render();
                view.Initialize();
                view.Render();
            });

            Assert.Equal("hsi 640x480 yaw 10 pitch 20 roll -30 divisions 8\n", output);
        }

        [Fact]
        public void AlignmentViewTakesHeightBeforeWidth()
        {
            string output = Capture(() =>
            {
                new GraphicsWindow().MakeCurrent();
                WSensorAlignmentView view = new WSensorAlignmentView();
                view.Initialize();
                view.Resize(2, 3);
                view.Render();
            });

            // Output lists width first, so height 2 and width 3 print as 3x2.
            Assert.Equal("alignment 3x2\n", output);
        }

        [Fact]
        public void SecondDisposeFreesNothing()
        {
            IDisposable[] objects = { new GraphicsWindow(), new WBasicSensorView(), new WHsiCalibrationView(), new WSensorAlignmentView() };
            foreach (IDisposable disposable in objects)
            {
                disposable.Dispose();
                // The test passes as long as no second call throws.
                disposable.Dispose();
            }
        }
    }
}
