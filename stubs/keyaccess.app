#!/bin/sh
# Stand-in for the keyboard-hook helper app (app/keyaccess.app): instead of hooking the keyboard
# it appends what it reads on its standard input to the counter file that the break monitor
# watches. It holds neither of its caller's output streams open and ends when its input ends.
counter="$HOME/Documents/veltenor/counter.txt"
mkdir -p "$(dirname "$counter")"
[ -e "$counter" ] || : > "$counter"
exec cat >> "$counter" 2>/dev/null
