// Shared admin panel script: server-side DataTables tables and modal forms that load their model
// from a controller's GET action as JSON and post back as form data.
window.LAM = (function ($) {
    'use strict';

    const texts = window.LAM_TEXTS || {};
    const text = key => texts[key] || key;
    const camelCase = name => name.charAt(0).toLowerCase() + name.slice(1);
    const escape = value => $('<div>').text(value == null ? '' : String(value)).html();

    // A button that opens a modal form; query is sent with the modal's GET request.
    function modalButton(modal, query, label, css) {
        return `<button type="button" class="btn btn-sm ${css || ''}" data-bs-toggle="modal" data-bs-target="${modal}" data-query="${escape($.param(query))}">${escape(label)}</button>`;
    }

    // Columns: DataTables column definitions plus 'title' (a text key) and 'pane' (a SearchPanes
    // column). Columns that are searchable get a search field in the table's footer.
    function table(selector, url, columns) {
        const $table = $(selector);
        const minutes = Number($table.data('state-persistance-minutes'));
        columns.forEach(x => {
            x.title = x.title ? text(x.title) : '';
            x.searchable = x.searchable === true;
            x.searchPanes = { show: x.pane === true };
        });

        $table.append('<tfoot><tr>' + columns.map(x => '<th>' + (x.searchable ? '<input class="form-control form-control-sm" type="search" />' : '') + '</th>').join('') + '</tr></tfoot>');

        const dataTable = $table.DataTable({
            serverSide: true,
            processing: true,
            ajax: { url: url, type: 'POST' },
            columns: columns,
            order: [],
            stateSave: $table.data('use-state-persistance') === true,
            stateDuration: minutes > 0 ? minutes * 60 : -1,
            searchPanes: { layout: 'columns-' + Math.max(1, columns.filter(x => x.pane).length), initCollapsed: false },
            layout: { top1: columns.some(x => x.pane) ? 'searchPanes' : null, topEnd: null }
        });

        dataTable.columns().every(function () {
            const column = this;
            $('input', column.footer()).val(column.search()).on('input', function () {
                if (column.search() !== this.value) {
                    column.search(this.value).draw();
                }
            });
        });

        return dataTable;
    }

    function clearErrors($form) {
        $form.find('.is-invalid').removeClass('is-invalid');
        $form.find('.invalid-feedback').text('');
        $form.find('.modal-form-message').addClass('d-none').text('');
    }

    // Shows FrontendFormResponse's property errors beside their fields and its message otherwise.
    function showErrors($form, response) {
        const errors = (response && response.validationErrors) || [];
        const unplaced = [];
        errors.forEach(x => {
            const $feedback = $form.find(`.invalid-feedback[data-valmsg-for="${x.key}"]`);
            if ($feedback.length) {
                $form.find(`[name="${x.key}"]`).addClass('is-invalid');
                $feedback.text(x.value);
            } else {
                unplaced.push(x.value);
            }
        });
        if (response && response.message) {
            unplaced.push(response.message);
        }
        if (!response) {
            unplaced.push(text('web.global.error.primary'));
        }
        if (unplaced.length) {
            $form.find('.modal-form-message').removeClass('d-none').text(unplaced.join(' '));
        }
    }

    // Puts the model's values into the form fields of the same (PascalCase) name and into the
    // elements whose data-value names a property.
    function fill($form, model) {
        $form.find('[name]').each(function () {
            const key = camelCase(this.name);
            if (!(key in model)) {
                return;
            }
            if (this.type === 'checkbox') {
                this.checked = model[key] === true;
            } else if (this.type !== 'radio') {
                $(this).val(model[key] == null ? '' : model[key]);
            }
        });
        $form.find('[data-value]').each(function () {
            const value = $(this).data('value').split('.').reduce((x, key) => x == null ? x : x[key], model);
            $(this).text(value == null ? '' : value);
        });
    }

    // Posts the form as form data; on success shows a notification and runs onSuccess, otherwise
    // shows the errors on the form.
    function submitForm($form, url, successText, onSuccess) {
        clearErrors($form);
        $.post(url, $form.serialize()).done(response => {
            toastr.success(successText);
            onSuccess && onSuccess(response);
        }).fail(xhr => showErrors($form, xhr.responseJSON));
    }

    // A form on the page itself, such as a settings page.
    function pageForm(selector, url, onSuccess) {
        const $form = $(selector);
        $form.on('submit', function (event) {
            event.preventDefault();
            submitForm($form, url, $('.page-title').text(), onSuccess);
        });
    }

    // options: load (GET url, or null for an empty form), submit (POST url), table (selector of
    // the table to redraw), onLoad(model, $form) and beforeSubmit($form) hooks.
    function modalForm(selector, options) {
        const $modal = $(selector);
        const $form = $modal.find('form');

        $modal.on('show.bs.modal', function (event) {
            $form[0].reset();
            clearErrors($form);
            const query = $(event.relatedTarget).data('query');
            if (!options.load) {
                options.onLoad && options.onLoad({}, $form);
                return;
            }
            $.getJSON(options.load + (query ? '?' + query : '')).done(model => {
                fill($form, model);
                options.onLoad && options.onLoad(model, $form);
            }).fail(() => showErrors($form, null));
        });

        $form.on('submit', function (event) {
            event.preventDefault();
            options.beforeSubmit && options.beforeSubmit($form);
            submitForm($form, options.submit, $modal.find('.modal-title').text(), () => {
                tabler.Modal.getOrCreateInstance($modal[0]).hide();
                if (options.table) {
                    $(options.table).DataTable().draw(false);
                }
            });
        });
    }

    return { text: text, escape: escape, modalButton: modalButton, table: table, modalForm: modalForm, pageForm: pageForm };
})(jQuery);
