#!/usr/bin/env python3
"""Merges PART/resources/strings/*.tsv (key<TAB>text lines) into the part's string table .resx,
then removes the merged .tsv files. A key already in the table keeps its text.

Usage: tools/merge_strings.py 003_VpxClient/resources/vpxClientStrings.resx
"""
import glob, html, os, re, sys

def main(resx):
    folder = os.path.join(os.path.dirname(resx), 'strings')
    entries = {}
    if os.path.exists(resx):
        for m in re.finditer(r'<data name="([^"]*)" xml:space="preserve"><value>(.*?)</value></data>', open(resx, encoding='utf-8').read(), re.S):
            entries[html.unescape(m.group(1))] = html.unescape(m.group(2))
    tsvs = sorted(glob.glob(os.path.join(folder, '*.tsv')))
    for tsv in tsvs:
        for line in open(tsv, encoding='utf-8'):
            line = line.rstrip('\n')
            if '\t' in line:
                key, text = line.split('\t', 1)
                entries.setdefault(key.strip(), text.replace('\\n', '\n'))
    with open(resx, 'w', encoding='utf-8') as f:
        f.write('<?xml version="1.0" encoding="utf-8"?>\n<root>\n'
                '  <resheader name="resmimetype"><value>text/microsoft-resx</value></resheader>\n'
                '  <resheader name="version"><value>2.0</value></resheader>\n'
                '  <resheader name="reader"><value>System.Resources.ResXResourceReader, System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089</value></resheader>\n'
                '  <resheader name="writer"><value>System.Resources.ResXResourceWriter, System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089</value></resheader>\n')
        for key in sorted(entries):
            f.write('  <data name="%s" xml:space="preserve"><value>%s</value></data>\n'
                    % (html.escape(key, quote=True), html.escape(entries[key], quote=False)))
        f.write('</root>\n')
    for tsv in tsvs:
        os.remove(tsv)

if __name__ == '__main__':
    main(sys.argv[1])
