/*
 * A UI mesh effect that widens a Text component's letter spacing. When the graphic rebuilds its
 * mesh, ModifyMesh pulls out the triangle stream and ModifyVertices shifts each character's six
 * vertices right by its index within its line times spacing scaled by font size. The edited stream
 * is then written back. Each line is also shifted left by part of the added width according to the
 * horizontal alignment, so centred and right-aligned text stays anchored.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    [AddComponentMenu("UI/Effects/Letter Spacing", 14)]
    public class LetterSpacing : BaseMeshEffect
    {
        [SerializeField]
        private float m_spacing;

        protected LetterSpacing() { }

        public float spacing
        {
            get { return m_spacing; }
            set
            {
                // Marks the mesh dirty only on a real change, which makes Unity rebuild it and
                // call ModifyMesh.
                if (m_spacing == value)
                    return;
                m_spacing = value;

                if (graphic != null)
                    graphic.SetVerticesDirty();
            }
        }

        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive())
                return;

            var verts = new List<UIVertex>();
            vh.GetUIVertexStream(verts);

            ModifyVertices(verts);

            // The stream is a flat triangle list with six vertices per character quad, so it is
            // rebuilt wholesale after editing.
            vh.Clear();
            vh.AddUIVertexTriangleStream(verts);
        }

        public void ModifyVertices(List<UIVertex> verts)
        {
            // ModifyVertices is public and checks IsActive itself, so direct callers get the same
            // guard.
            if (!IsActive())
                return;

            var text = GetComponent<Text>();

            if (text == null)
            {
                Debug.LogWarning("LetterSpacing: Missing Text component");
                return;
            }
            string[] lines = text.text.Split('\n');
            // Spacing is in hundredths of the font size: spacing 10 at font size 20 adds 2 units
            // per letter.
            var dpMultiplier = spacing*text.fontSize/100;

            // We cache the current vertex position to get the current line verts
            Vector3 vert_position;
            
            // Letter Spacing alignment
            float spacing_alignment_multiplier = 0;

            // Running character index across the whole text; it also advances once per newline,
            // since the code counts six vertices for the newline character too.
            int vert_position_cache = 0;

            // Share of a line's added width that is shifted back left. Centred "abc" at 2 units
            // per letter adds 4 units and shifts back 2, giving offsets -2, 0 and +2.
            switch(text.alignment) {
                case TextAnchor.LowerLeft:
                case TextAnchor.MiddleLeft:
                case TextAnchor.UpperLeft:
                    spacing_alignment_multiplier = 0f;
                    break;
                case TextAnchor.LowerCenter:
                case TextAnchor.MiddleCenter:
                case TextAnchor.UpperCenter:
                    spacing_alignment_multiplier = 0.5f;
                    break;
                case TextAnchor.LowerRight:
                case TextAnchor.MiddleRight:
                case TextAnchor.UpperRight:
                    spacing_alignment_multiplier = 1f;
                    break;
            }

            // Loop through each line
            for (int line = 0; line < lines.Length; line++) {

                //get the current lines text
                string cur_line = lines[line];

                // Get the offset from spacing
                float vert_offset = (cur_line.Length -1) * dpMultiplier * spacing_alignment_multiplier;
              
                // Loop through the current line
                for (int letter=0; letter<cur_line.Length; letter++)
                {
                    // Get the indices of the 6 vertices that make up this letter
                    int startIndex = (vert_position_cache*6) + 0;
                    int startIndex2 = (vert_position_cache*6) + 1;
                    int startIndex3= (vert_position_cache*6) + 2;
                    int startIndex4 = (vert_position_cache*6) + 3;
                    int startIndex5 = (vert_position_cache*6) + 4;
                    int startIndex6 = (vert_position_cache*6) + 5;

                    // Stops the whole pass once the stream holds fewer vertices than the character
                    // count implies; characters past that point keep their original positions.
                    if (startIndex6 > verts.Count-1) {
                        return;
                    }
                    // Get each of these vertices
                    var letterVert = verts[startIndex];
                    // UIVertex is a struct, so these are copies and must be stored back into the
                    // list after moving.
                    var letterVert2 = verts[startIndex2];
                    var letterVert3 = verts[startIndex3];
                    var letterVert4 = verts[startIndex4];
                    var letterVert5 = verts[startIndex5];
                    var letterVert6 = verts[startIndex6];

                    // Get the offset vector
                    vert_position =  (Vector3.right * ((dpMultiplier * letter ) - vert_offset ) );

                    // Calculate the new vertex positions by adding the offset vector
                    letterVert.position += vert_position;
                    letterVert2.position += vert_position;
                    letterVert3.position += vert_position;
                    letterVert4.position += vert_position;
                    letterVert5.position += vert_position;
                    letterVert6.position += vert_position;

                    // Write our changes back
                    verts[startIndex] = letterVert;
                    verts[startIndex2] = letterVert2;
                    verts[startIndex3] = letterVert3;
                    verts[startIndex4] = letterVert4;
                    verts[startIndex5] = letterVert5;
                    verts[startIndex6] = letterVert6;

                    // Increment our vertex position
                    vert_position_cache = vert_position_cache + 1;
                }

                // Increment our vertex position so we skip the newline char
                vert_position_cache = vert_position_cache+1;
            }
        }
    }
}
