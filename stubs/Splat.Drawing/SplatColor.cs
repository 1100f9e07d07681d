// Stand-in for Splat.Drawing's SplatColor (the served Splat package no longer carries the drawing
// types): an ARGB colour value. Only the members that the project's files call.
using System;

namespace Splat
{
    /// <summary>
    /// A colour held as 32-bit ARGB.
    /// </summary>
    public struct SplatColor : IEquatable<SplatColor>
    {
        private readonly int value;
        private readonly bool isSet;

        private SplatColor(int argb)
        {
            value = argb;
            isSet = true;
        }

        public static readonly SplatColor Empty = default(SplatColor);

        public bool IsEmpty => !isSet;

        public byte A => (byte)((value >> 24) & 0xFF);
        public byte R => (byte)((value >> 16) & 0xFF);
        public byte G => (byte)((value >> 8) & 0xFF);
        public byte B => (byte)(value & 0xFF);

        public static SplatColor FromArgb(int argb) => new SplatColor(argb);

        public static SplatColor FromArgb(int alpha, int red, int green, int blue) =>
            new SplatColor((alpha << 24) | (red << 16) | (green << 8) | blue);

        public int ToArgb() => value;

        public bool Equals(SplatColor other) => value == other.value && isSet == other.isSet;
        public override bool Equals(object obj) => obj is SplatColor other && Equals(other);
        public override int GetHashCode() => value;
        public static bool operator ==(SplatColor left, SplatColor right) => left.Equals(right);
        public static bool operator !=(SplatColor left, SplatColor right) => !left.Equals(right);
        public override string ToString() => IsEmpty ? "Color [Empty]" : $"Color [A={A}, R={R}, G={G}, B={B}]";
    }
}
