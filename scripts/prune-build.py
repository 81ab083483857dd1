#!/usr/bin/env python3
"""Iteratively build a project and move files that fail into its <Compile Remove> list, with reasons.
usage: python3 scripts/prune-build.py path/to/proj.csproj [--reset]"""
import re, subprocess, sys, os
proj = os.path.abspath(sys.argv[1]); pdir = os.path.dirname(proj)
MARK_START = '  <!-- Files that don\'t compile yet, each with the missing names it waits for. -->\n  <ItemGroup>\n'
def read(): return open(proj).read()
def removes(s):
    s = s[s.index(MARK_START):]
    return re.findall(r'<Compile Remove="([^"]+)" />(?: *<!-- (.*?) -->)?', s)
def write(entries):
    s = read()
    i = s.index(MARK_START) + len(MARK_START); j = s.index('  </ItemGroup>', i)
    body = ''.join(f'    <Compile Remove="{f}" /> <!-- {r} -->\n' for f, r in sorted(entries.items()))
    open(proj, 'w').write(s[:i] + body + s[j:])
entries = {} if '--reset' in sys.argv else dict(removes(read()))
if '--reset' in sys.argv: write(entries)
rx = re.compile(r'^(.*?\.cs)\((\d+),\d+\): error (CS\d+): (.*?) \[')
for it in range(60):
    out = subprocess.run(['dotnet', 'build', proj, '-v:q', '-clp:NoSummary'] + (['--no-restore'] if it else []), capture_output=True, text=True).stdout
    errs = {}
    for line in out.splitlines():
        m = rx.match(line.strip())
        if not m: continue
        f = os.path.relpath(m.group(1), pdir).replace('\\', '/')
        msg = m.group(4)
        n = re.search(r"'([^']+)'", msg)
        errs.setdefault(f, set()).add(n.group(1) if n else m.group(3))
    other = [l for l in out.splitlines() if ' error ' in l and not rx.match(l.strip())]
    if other: print('\n'.join(other[:5]))
    print(f'iteration {it}: {len(errs)} files with errors', flush=True)
    if not errs: break
    for f, names in errs.items():
        names = sorted(names)
        entries[f] = 'waits for ' + ', '.join(names[:4]) + (' ...' if len(names) > 4 else '')
    write(entries)
print(len(entries), 'files removed')
