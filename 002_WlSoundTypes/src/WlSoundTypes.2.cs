namespace WlSoundTypes
{
    using System.Runtime.CompilerServices;
}
