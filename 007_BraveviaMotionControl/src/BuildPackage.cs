/*
 * Holds one private byte constant and a shared static 256-byte package buffer. The class has no
 * methods.
 */
namespace Bravevia.MotionControl
{
    public static class BuildPackage
    {
        const byte PT = 0xAB;
        static byte[] m_Package = new byte[256];
    }
}
