internal static partial class MemberSignatureBuilder
{
    private static System.Collections.Generic.IEnumerable<string> EnumerateSignatures()
    {
        // The header is built once, when enumeration first starts, and every string yielded by
        // both loops begins with it; each later piece is joined on after a dk.bbh value.
        string header = ct.aza(-1919195034) + co.avb() + ct.aza(-1919212525) + dk.bbh;
        foreach (int bits in MemberSignatureBuilder.cdy)
        {
            string code = header;
            // fl.bqb() is called again for each value, so whether this extra piece is added can
            // differ between yielded strings.
            if (fl.bqb())
            {
                code = code + dk.bbh + ct.aza(-1919222840);
            }
            code = code + dk.bbh + ct.aza(-1919222803) + MemberSignatureBuilder.dhy(bits);
            // Bits of 0 or below write no bracketed list at all. Bits of 1 write the un-numbered
            // fragment. Bits of 3 write the -1919222891 string with 1, then with 2 and with 3,
            // each after the first preceded by the -1919212500 separator.
            if (bits > 0)
            {
                code += ct.aza(-1919220770);
                if (bits == 1)
                {
                    code += ct.aza(-1919222891);
                }
                else
                {
                    int num = 1;
                    while (num <= bits)
                    {
                        if (num > 1)
                        {
                            code += ct.aza(-1919212500);
                        }
                        code = code + ct.aza(-1919222891) + num;
                        num++;
                    }
                }
                code += ct.aza(-1919212224);
            }
            code = code + dk.bbh + ct.aza(-1919212185);
            code = code + dk.bbh + ay.dbd() + ct.aza(-1919222899);
            // Each numbered item here is the -1919222891 string, the number, the -1919222864
            // string and the number again. Bits of 0 or below add nothing before the closing
            // piece.
            if (bits == 1)
            {
                code += ct.aza(-1919222850);
            }
            else
            {
                for (int i = 1; i <= bits; i++)
                {
                    if (i > 1)
                    {
                        code += ct.aza(-1919212500);
                    }
                    code = code + ct.aza(-1919222891) + i + ct.aza(-1919222864) + i;
                }
            }
            code += ct.aza(-1919210807);
            code = code + dk.bbh + ct.aza(-1919212279);
            yield return code;
        }
        // The cdz values build a second form. In it the last slot of the list is the -1919222869
        // fragment rather than a numbered one, and that slot is left out of the list written after
        // it.
        foreach (int bits in MemberSignatureBuilder.cdz)
        {
            string code = header;
            if (fl.bqb())
            {
                code = code + dk.bbh + ct.aza(-1919222840);
            }
            code = code + dk.bbh + ct.aza(-1919222803) + MemberSignatureBuilder.dhz(bits) + ct.aza(-1919220770);
            // Worked example: bits of 4 write numbered items 1, 2 and 3 and then the -1919222869
            // fragment. Bits of 0 or below write nothing between the opening and closing pieces,
            // which here, unlike the first loop, are always written.
            if (bits == 1)
            {
                code += ct.aza(-1919222869);
            }
            else if (bits == 2)
            {
                code += ct.aza(-1919223719);
            }
            else
            {
                int num = 1;
                while (num <= bits)
                {
                    if (num > 1)
                    {
                        code += ct.aza(-1919212500);
                    }
                    if (num < bits)
                    {
                        code = code + ct.aza(-1919222891) + num;
                    }
                    else
                    {
                        code += ct.aza(-1919222869);
                    }
                    num++;
                }
            }
            code += ct.aza(-1919212224);
            code = code + dk.bbh + ct.aza(-1919212185);
            code = code + dk.bbh + ay.dbd() + ct.aza(-1919223736);
            // Only the first bits minus one slots appear here: bits of 1 or below write nothing,
            // bits of 2 write the single fragment, and bits of 4 write the numbered pairs for 1 to
            // 3.
            if (bits == 2)
            {
                code += ct.aza(-1919222850);
            }
            else if (bits > 2)
            {
                int num = 1;
                while (num < bits)
                {
                    if (num > 1)
                    {
                        code += ct.aza(-1919212500);
                    }
                    code = code + ct.aza(-1919222891) + num + ct.aza(-1919222864) + num;
                    num++;
                }
            }
            code += ct.aza(-1919210807);
            code = code + dk.bbh + ct.aza(-1919212279);
            yield return code;
        }
    }
}
