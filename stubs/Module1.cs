// Stand-in for the native half of the mixed-mode assembly: the C++ runtime and the OpenGL
// renderer, which can't be had here. It keeps just the state that the wrappers set, and a view
// draws by writing one line of that state to standard output while a window is current.
using System;
using System.Runtime.InteropServices;
using cysatix.graphics.opengl;
using std;

namespace cysatix.graphics.opengl
{
    internal struct GraphicsWindow
    {
        public enum AntiAliasing : int
        {
            None = 0
        }

        public AntiAliasing antiAliasing;
        public int frames;
    }

    internal struct BasicSensorView
    {
        public int sensorType;
        public float yaw, pitch, roll;
    }

    internal struct HsiCalibrationView
    {
        public bool initialized;
        public uint height, width;
        public float yaw, pitch, roll;
        public uint numOfDivisions;
    }

    internal struct SensorAlignmentView
    {
        public bool initialized;
        public uint height, width;
    }
}

internal static unsafe class Module1
{
    /// <summary>
    /// The window whose context is current on this thread; views draw only while one is.
    /// </summary>
    [ThreadStatic]
    private static GraphicsWindow* _current;

    public static void* @new(uint size)
    {
        return Marshal.AllocHGlobal((int)size).ToPointer();
    }

    public static void delete(void* memory)
    {
        if (memory != null)
            Marshal.FreeHGlobal((IntPtr)memory);
    }

    public static GraphicsWindow* ConstructGraphicsWindow(GraphicsWindow* memory, GraphicsWindow.AntiAliasing antiAliasing = GraphicsWindow.AntiAliasing.None)
    {
        *memory = new GraphicsWindow { antiAliasing = antiAliasing };
        return memory;
    }

    public static void GraphicsWindowMakeCurrent(GraphicsWindow* _this)
    {
        _current = _this;
    }

    public static void GraphicsWindowSwapBuffers(GraphicsWindow* _this)
    {
        _this->frames++;
        Console.WriteLine("frame " + _this->frames);
    }

    /// <summary>
    /// The version that the renderer reports is Mesa's override where set, else 2.1.
    /// </summary>
    public static bool CheckOnlyOpenGlV11()
    {
        return (Environment.GetEnvironmentVariable("MESA_GL_VERSION_OVERRIDE") ?? "2.1") == "1.1";
    }

    public static BasicSensorView* ConstructBasicSensorView(BasicSensorView* memory)
    {
        *memory = new BasicSensorView();
        return memory;
    }

    public static void BasicSensorViewSetRotation(BasicSensorView* _this, float yaw, float pitch, float roll)
    {
        _this->yaw = yaw;
        _this->pitch = pitch;
        _this->roll = roll;
        BasicSensorViewDraw(_this);
    }

    public static void BasicSensorViewSetSensorType(BasicSensorView* _this, int type)
    {
        _this->sensorType = type;
        BasicSensorViewDraw(_this);
    }

    private static void BasicSensorViewDraw(BasicSensorView* _this)
    {
        if (_current != null)
            Console.WriteLine("basic sensor " + _this->sensorType + " yaw " + _this->yaw + " pitch " + _this->pitch + " roll " + _this->roll);
    }

    public static HsiCalibrationView* ConstructHsiCalibrationView(HsiCalibrationView* memory)
    {
        *memory = new HsiCalibrationView();
        return memory;
    }

    public static void HsiCalibrationViewInitialize(HsiCalibrationView* _this)
    {
        _this->initialized = true;
    }

    public static void HsiCalibrationViewRender(HsiCalibrationView* _this)
    {
        if (_current != null && _this->initialized)
            Console.WriteLine("hsi " + _this->width + "x" + _this->height + " yaw " + _this->yaw + " pitch " + _this->pitch + " roll " + _this->roll + " divisions " + _this->numOfDivisions);
    }

    public static void HsiCalibrationViewResize(HsiCalibrationView* _this, uint height, uint width)
    {
        _this->height = height;
        _this->width = width;
    }

    public static void HsiCalibrationViewSetRotation(HsiCalibrationView* _this, float yaw, float pitch, float roll)
    {
        _this->yaw = yaw;
        _this->pitch = pitch;
        _this->roll = roll;
    }

    public static void HsiCalibrationViewSetNumberOfDivisions(HsiCalibrationView* _this, uint numOfDivisions)
    {
        _this->numOfDivisions = numOfDivisions;
    }

    public static SensorAlignmentView* ConstructSensorAlignmentView(SensorAlignmentView* memory)
    {
        *memory = new SensorAlignmentView();
        return memory;
    }

    public static void SensorAlignmentViewInitialize(SensorAlignmentView* _this)
    {
        _this->initialized = true;
    }

    public static void SensorAlignmentViewRender(SensorAlignmentView* _this)
    {
        if (_current != null && _this->initialized)
            Console.WriteLine("alignment " + _this->width + "x" + _this->height);
    }

    public static void SensorAlignmentViewResize(SensorAlignmentView* _this, uint height, uint width)
    {
        _this->height = height;
        _this->width = width;
    }

    public static void CopyNativeContainer(NativeContainer* _this, NativeContainer* _right)
    {
        Buffer.MemoryCopy(_right, _this, 16, 16);
    }

    /// <summary>
    /// The stand-in puts nothing into a container, so there is nothing to destroy.
    /// </summary>
    public static void DestroyNativeContainer(NativeContainer* _this)
    {
    }

    public static void CopyNativeBuffer(NativeBuffer* _this, NativeBuffer* _right)
    {
        Buffer.MemoryCopy(_right, _this, 16, 16);
    }

    public static void DestroyBufferElements(NativeEmptyObject* _this)
    {
    }

    /// <summary>
    /// Strings stay inline, at most 15 characters, since the 32-bit heap word of NativeString
    /// can't hold a pointer on a 64-bit machine. The length goes in slot 4.
    /// </summary>
    public static void AssignNativeString(NativeString* _this, NativeString* _right, uint pos, uint count)
    {
        uint length = Math.Min((uint)((int*)_right)[4] - pos, count);
        Buffer.MemoryCopy((sbyte*)_right + pos, _this, 15, length);
        ((sbyte*)_this)[length] = 0;
        ((int*)_this)[4] = (int)length;
    }
}
