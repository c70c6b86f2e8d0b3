#!/bin/bash
# Builds WORD2, then runs the real WORD2.exe under Mono in a new working folder per case.
# Needs an X display: run it as `xvfb-run -a bash tests/run.sh`.
cd "$(dirname "$0")/.." || exit 2
dotnet build src/WORD2 -c Release -nologo -v q || exit 1
exe=$PWD/src/WORD2/bin/Release/net48/WORD2.exe
veri='C:\acucorp\acucbl701\acugt\pdf_temp\veri.txt'
pass=0 fail=0
trap 'rm -rf "$top"' EXIT
top=$(mktemp -d)

result() { if [ "$2" = 0 ]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $1"; fi; }
# starts WORD2 in folder $1; with $2, waits for the box titled Hata and presses its OK; sets rc and box
run() {
  (cd "$1" && exec timeout 20 mono "$exe") & local p=$!
  box=
  if [ "$2" ]; then
    box=$(timeout 15 xdotool search --sync --onlyvisible --name '^Hata$' 2>/dev/null | head -n 1)
    [ "$box" ] && xdotool key --window "$box" Return 2>/dev/null
  fi
  wait $p; rc=$?
}

# column 20 and 171 are dropped, 21 and 170 kept, shorter lines kept as far as they reach;
# mode 1 turns each run of spaces into one; mode 0 stops at the empty line, mode 1 at the end
pad=$(printf '%144s' | tr ' ' .)
pad149=$(printf '%149s' | tr ' ' -)
l1="xxxxxxxxxxxxxxxxxxxĴaç»ĴĿb${pad}ZZç»"
l2="ççççç»»»»»ĴĴĴĴĴĿĿĿĿĿ${pad149}»ç"
l3="$(printf '%20s')a  b   c"
for m in 0 1; do
  d=$top/mode$m; mkdir "$d"
  printf '%s\n' "$l1" "$l2" "$l3" tiny > "$d/rapor.txt"
  [ $m = 0 ] && printf '%s\n' "" "$l1" >> "$d/rapor.txt"
  printf '%s\n' $m rapor.txt hedef.txt > "$d/$veri"
  run "$d"
  if [ $m = 0 ]; then e=("a═»══b$pad" "$pad149»" "a  b   c" ""); else e=("aç═══b$pad" "$pad149═" "a b c" ""); fi
  [ $rc = 0 ] && diff <(printf '%s\n' "${e[@]}") "$d/hedef.txt"
  result "conversion, mode $m" $?
done

d=$top/nosource; mkdir "$d"
printf '%s\n' 0 yok.txt hedef.txt > "$d/$veri"
run "$d" ok
[ "$box" ] && [ $rc = 0 ] && [ ! -e "$d/hedef.txt" ]
result "source not there: box Hata, exit 0, no target" $?

d=$top/badmode; mkdir "$d"
printf '%s\n' "$l1" > "$d/rapor.txt"
printf '%s\n' x rapor.txt hedef.txt > "$d/$veri"
run "$d" ok
[ "$box" ] && [ $rc = 0 ]
result "mode not a number: box Hata, exit 0" $?

d=$top/noveri; mkdir "$d"
run "$d" ok
[ "$box" ] && [ $rc = 0 ]
result "no veri.txt: box Hata, exit 0" $?

echo "$pass passed, $fail failed"
[ $fail = 0 ]
