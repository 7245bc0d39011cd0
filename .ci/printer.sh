#!/usr/bin/env bash
# Starts CUPS with a PDF printer (cups-pdf) as the default printer, so that the Details window's
# Print job has a printer under Mono. Printed pages land as PDF files in $HOME/PDF. Idempotent.
set -euo pipefail
cups_up() { lpstat -r 2>/dev/null | grep -q 'scheduler is running'; }
cups_up || /usr/sbin/cupsd
for i in $(seq 50); do cups_up && break; sleep 0.1; done
cups_up || { echo "cupsd did not start" >&2; exit 1; }
lpadmin -p PDF -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null
lpadmin -d PDF
