#!/usr/bin/env bash
# Stand-in for the payment host program that runs card transactions (not rebuilt here).
# It keeps the folder that FormTransactionAbortEvent.GeneralPath names, starts the built
# RedButtonAbortTransaction.exe with its two arguments (TOP LEFT, -1 -1 when none are given),
# writes each line of standard input as the whole new TransactionStep.event, prints
# "abort requested" when the program ended on TransactionAbort.event, and at the end of its
# input deletes TransactionStep.event (the transaction is over) and waits for the program to exit.
set -u
here=$(cd "$(dirname "$0")/.." && pwd)
exe="$here/src/bin/Debug/net48/RedButtonAbortTransaction.exe"
dir="${XDG_CONFIG_HOME:-$HOME/.config}/EVTETEC\\CPS\\"
step="$dir/TransactionStep.event"
abort="$dir/TransactionAbort.event"

mkdir -p "$dir"
rm -f "$step"
mono "$exe" "${1:--1}" "${2:--1}" &
program=$!

while [ ! -e "$step" ] && kill -0 "$program" 2>/dev/null; do
    sleep 0.1
done

while kill -0 "$program" 2>/dev/null; do
    if read -r -t 0.2 line; then
        printf '%s' "$line" > "$step"
    elif [ $? -le 128 ]; then
        break
    fi
done

if [ -e "$abort" ]; then
    echo "abort requested"
fi

rm -f "$step"
wait "$program"
