/*
 * Builds a three-axis wireframe arrow set, coloured red, green and blue, and draws it as GL line
 * segments. The constructor fills matching position and colour arrays in memory. SetVBO copies
 * both arrays into buffer objects. Draw binds those buffers as vertex and colour arrays and issues
 * one draw call, and Dispose deletes the buffers. SetVBO needs a current GL context and must run
 * before Draw.
 */
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using System;

namespace DrareVio
{
    internal class ViewAxis
    {
        /// <summary>
        /// Each arrow takes 18 vertices, block i at indices i*18 to i*18+17. A block holds 9
        /// segments as vertex pairs: one shaft, four edges from the tip to the head corners, and
        /// four edges closing the head's square base.
        /// </summary>
        private Vector3[] _axisVertices = new Vector3[54];  // 2(lines) * 9(head & cross) * 3 (x & y & z)
        /// <summary>
        /// One colour per vertex, in the same order as the positions, so each 18-vertex block is
        /// drawn in a single colour.
        /// </summary>
        private Color4[] _axisColor = new Color4[54];

        private int _vertexBufferObject;
        private int _vertexBufferObjectColor;

        /// <summary>
        /// la is the shaft length, lb the distance along the axis of the head's square base, and lc
        /// half the side of that square. For example la=1, lb=0.8, lc=0.05 gives a tip at (1,0,0)
        /// and base corners at (0.8, ±0.05, ±0.05) before rotation.
        /// </summary>
        public ViewAxis(float la, float lb, float lc)
        {
            Vector3 exLength, exBranch1, exBranch2, exBranch3, exBranch4, exRotate;
            Vector3 exRotBranch1, exRotBranch2, exRotBranch3, exRotBranch4;

            // The arrow is first built along +X. The four base corners go round the square in
            // order, so consecutive corners share an edge.
            exLength.X = la;
            exLength.Y = 0.0f;
            exLength.Z = 0.0f;
            exBranch1.X = lb;
            exBranch1.Y = -lc;
            exBranch1.Z = -lc;
            exBranch2.X = lb;
            exBranch2.Y = -lc;
            exBranch2.Z = lc;
            exBranch3.X = lb;
            exBranch3.Y = lc;
            exBranch3.Z = lc;
            exBranch4.X = lb;
            exBranch4.Y = lc;
            exBranch4.Z = -lc;
            for (int i = 0; i < 3; i++)
            {
                // i=0 leaves the X arrow as built, i=1 turns it a quarter turn about Z, and i=2 a
                // quarter turn about Y, which places the same shape on the other two axes.
                Matrix3 mat1 = Matrix3.Identity;
                if (i == 0)
                {
                    mat1 = Matrix3.CreateFromAxisAngle(Vector3.UnitZ, 0.0f);
                }
                else if (i == 1)
                {
                    mat1 = Matrix3.CreateFromAxisAngle(Vector3.UnitZ, (float)Math.PI / 2.0f);
                }
                else
                {
                    mat1 = Matrix3.CreateFromAxisAngle(Vector3.UnitY, -(float)Math.PI / 2.0f);
                }
                exRotate = Vector3.Transform(exLength, mat1);

                exRotBranch1 = Vector3.Transform(exBranch1, mat1);
                exRotBranch2 = Vector3.Transform(exBranch2, mat1);
                exRotBranch3 = Vector3.Transform(exBranch3, mat1);
                exRotBranch4 = Vector3.Transform(exBranch4, mat1);

                // The shaft runs from the origin to the tip.
                _axisVertices[i * 18] = new Vector3(0.0f,0.0f,0.0f);
                _axisVertices[i * 18 + 1] = exRotate;

                // The tip-to-corner edges form the sides of the head pyramid.
                _axisVertices[i * 18 + 2] = exRotate;
                _axisVertices[i * 18 + 3] = exRotBranch1;

                _axisVertices[i * 18 + 4] = exRotate;
                _axisVertices[i * 18 + 5] = exRotBranch2;

                _axisVertices[i * 18 + 6] = exRotate;
                _axisVertices[i * 18 + 7] = exRotBranch3;

                _axisVertices[i * 18 + 8] = exRotate;
                _axisVertices[i * 18 + 9] = exRotBranch4;

                // Corners 1-2-3-4 are joined in a loop, and the last pair wraps back to corner 1
                // to close the base.
                _axisVertices[i * 18 + 10] = exRotBranch1;
                _axisVertices[i * 18 + 11] = exRotBranch2;

                _axisVertices[i * 18 + 12] = exRotBranch2;
                _axisVertices[i * 18 + 13] = exRotBranch3;

                _axisVertices[i * 18 + 14] = exRotBranch3;
                _axisVertices[i * 18 + 15] = exRotBranch4;

                _axisVertices[i * 18 + 16] = exRotBranch4;
                _axisVertices[i * 18 + 17] = exRotBranch1;

                // The colour follows the block index: red for the unrotated X arrow, green for the
                // second, then a blue with some green in it.
                if (i == 0)
                {
                    for (int j = 0; j < 18; j++)
                    {
                        _axisColor[i * 18 + j] = new Color4(1.0f, 0.0f, 0.0f, 1.0f);
                    }
                }
                else if (i == 1)
                {
                    for (int j = 0; j < 18; j++)
                    {
                        _axisColor[i * 18 + j] = new Color4(0.0f, 1.0f, 0.0f, 1.0f);
                    }
                }
                else
                {
                    for (int j = 0; j < 18; j++)
                    {
                        _axisColor[i * 18 + j] = new Color4(0.0f, 0.3f, 1.0f, 1.0f);
                    }
                }
            }
        }
        public void SetVBO()
        {
            _vertexBufferObject = GL.GenBuffer();
            GL.BindBuffer(BufferTarget.ArrayBuffer, _vertexBufferObject);
            // The size in bytes is the vertex count times 3 floats of 4 bytes: 54*12=648.
            GL.BufferData(BufferTarget.ArrayBuffer, _axisVertices.Length * 4 * 3, _axisVertices, BufferUsageHint.StaticDraw);

            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);

            _vertexBufferObjectColor = GL.GenBuffer();
            GL.BindBuffer(BufferTarget.ArrayBuffer, _vertexBufferObjectColor);
            // Color4 holds 4 floats, so the colour data takes 54*16=864 bytes.
            GL.BufferData(BufferTarget.ArrayBuffer, _axisColor.Length * 4 * 4, _axisColor, BufferUsageHint.DynamicDraw);

            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
        }
        public void Draw()
        {
            GL.EnableClientState(ArrayCap.VertexArray);
            GL.EnableClientState(ArrayCap.ColorArray);

            // The pointer call records the buffer bound at that moment with offset 0, so the
            // buffer can be unbound right after without losing the source.
            GL.BindBuffer(BufferTarget.ArrayBuffer, _vertexBufferObject);
            GL.VertexPointer(3, VertexPointerType.Float, 0, 0);
            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);

            GL.BindBuffer(BufferTarget.ArrayBuffer, _vertexBufferObjectColor);
            GL.ColorPointer(4, ColorPointerType.Float, 0, 0);
            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);

            GL.LineWidth(1.0f);
            // 54 vertices drawn as Lines gives 27 segments, 9 per axis.
            GL.DrawArrays(PrimitiveType.Lines, 0, 54);

            // Disabling the client states stops later draws from reading these arrays.
            GL.DisableClientState(ArrayCap.VertexArray);
            GL.DisableClientState(ArrayCap.ColorArray);
        }
        public void Dispose()
        {
            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
            GL.DeleteBuffer(_vertexBufferObject);
            GL.DeleteBuffer(_vertexBufferObjectColor);
        }
    }
}
